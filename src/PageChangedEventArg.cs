/// <summary>
/// Notification argument carrying the start page and page size of a paging change; GetEventArgsType
/// always returns 0.
/// </summary>
public class PageChangedEventArg : NotifyArgs
{
    public int StartPage;
    public int PageSize;

    public PageChangedEventArg(int startPage,int pageSize)
    {
        this.StartPage = startPage;
        this.PageSize = pageSize; 
    }
    public int GetEventArgsType()
    {
        return 0;
    }
}
