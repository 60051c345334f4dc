/*
 * Declares a readable and writable person record tied to an account and a merchant record, with
 * names, a card holder string and change-tracking fields.
 */
using System;
namespace ValviVex
{
    public interface IEP_People
    {
        int PersonID { get; set; }
        int AccountID { get; set; }
        int MerchRec { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string CardHolder { get; set; }
        DateTime CreateDate { get; set; }
        DateTime DateLastChanged { get; set; }
        string LastChangedBy { get; set; }
    }
}
