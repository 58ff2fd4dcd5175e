/// <summary>
/// 记录分析
/// </summary>
public class LogAnalyseModel : Model
{

}
