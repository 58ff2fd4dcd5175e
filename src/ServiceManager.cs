/*
 * Lazily creates one ServiceManager that owns one instance of each of the seven service classes,
 * exposed as public fields. The first read of Instance runs the private constructor, which builds
 * the services in a fixed order; later reads return the same object.
 */
using Common;

public class ServiceManager : Service
{
    #region 单例实现代码
    /// <summary>
    /// 屏蔽全局构造方法
    /// </summary>
    ServiceManager()
    {

        this._AchiService = new AchiService();
        this._BuyService = new BuyService();
        this._GamePlayService = new GamePlayService();
        this._InitService = new InitService();
        this._SNSService = new SNSService();
        this._SocialService = new SocialService();
        this._UserService = new UserService();
    }

    public void init()
    {

    }


    /// <summary>  
    /// 服务管理器实例  
    /// </summary>  
    static ServiceManager m_instance;
    /// <summary>  
    /// 获取服务管理器实例  
    /// </summary>  
    public static ServiceManager Instance
    {
        get
        {
            // The instance is created on the first access and reused afterward, so every caller
            // shares the same service objects.
            if (m_instance == null)
            {
                m_instance = new ServiceManager();
            }
            return m_instance;
        }
    }
    #endregion

    #region 属性
    /// <summary>
    /// 各个子类Service 相应事件处理类
    /// </summary>
    public AchiService _AchiService;
    public BuyService _BuyService;
    public GamePlayService _GamePlayService;
    public InitService _InitService;
    public SNSService _SNSService;
    public SocialService _SocialService;
    public UserService _UserService;
    #endregion

    #region 类的方法

    /// <summary>
    /// 注册事件处理（创建需要侦听的事件类型以及对应事件的处理函数）
    /// </summary>
    protected override void RegisterEventHandler()
    {

    }


    #endregion


}
