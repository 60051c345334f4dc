/*
 * Declares a write-only view that takes a consent entry's names, reference, type, status, dates,
 * amounts and account number, plus EP_Format, which receives a two-dimensional string table and a
 * row index.
 */
using System;
namespace ValviVex
{
    public interface IEP_GardaTro
    {
        // Interface IEP_GardaTro
        string FirstName { set; }
        string LastName { set; }
        string ReferenceID { set; }
        string ConsentType { set; }
        string Status { set; }
        DateTime StartDate { set; }
        DateTime EndDate { set; }
        float TotalAmount { set; }
        int Days { set; }
        int NoPayments { set; }
        string AcctNo { set; }
        string AcctFirstName { set; }
        string AcctLastName { set; }
        string ServiceDesc { set; }
        int ConsentID { set; }
        void EP_Format(string[,] ep, int i);
    }
}
