namespace Notifier
{
    /// <summary>
    /// A Netcash log control that frmNetCashLog hosts: it loads its rows for every product or for one.
    /// </summary>
    public interface ILogControl
    {
        void LoadData();
        void LoadData(int productID);
        string DisplayText { get; set; }
    }
}
