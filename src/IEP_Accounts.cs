/*
 * Declares a readable and writable account record keyed by AccountID and linked to a person and a
 * merchant record, with contact, payment type and change-tracking fields.
 */
using System;
namespace ValviVex
{
    public interface IEP_Accounts
    {
        int AccountID { get; set; }
        int PersonID { get; set; }
        int MerchRec { get; set; }
        string ExpDate { get; set; }
        string Address { get; set; }
        string ZIP { get; set; }
        string AcctNo { get; set; }
        string Account { get; set; }
        string IV { get; set; }
        string Email { get; set; }
        string Phone { get; set; }
        string Payment_Type { get; set; }
        DateTime CreateDate { get; set; }
        DateTime DateLastChanged { get; set; }
        string LastChangedBy { get; set; }
    }
}
