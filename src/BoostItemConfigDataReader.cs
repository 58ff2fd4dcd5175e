/*
 * The boost items' config rows, as the table in ConfigManager holds them.
 */
public static class BoostItemConfigDataReader
{
    public static BoostItemConfigData[] DataList
    {
        get
        {
            return ConfigManager.Instance.BoostItemDB._dataTable;
        }
    }
}
