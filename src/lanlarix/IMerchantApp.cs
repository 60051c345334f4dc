namespace ValviVex.lanlarix
{
    /// <summary>
    /// Interface for MerchantApp display
    /// </summary>
    public interface IMerchantApp
    {
        string Display();
    }
}
