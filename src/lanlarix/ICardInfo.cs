  
/*
 * Declares eleven read/write string properties for card data, with separate holder and customer
 * name pairs and both AcctNo and Account.
 */
namespace ValviVex.lanlarix
{
    /// <summary>
    /// Interface to retain credit card info
    /// </summary>
    public interface ICardInfo
    {
        string AcctNo { get; set; }
        string Account { get;set; }
        string CardType { get; set; }
        string ExpDate { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string Address { get; set; }
        string ZIP { get; set; }
        string CustFirstName { get;set; }
        string CustLastName { get;set; }
        string ReferenceID { get; set; }
    }
}
