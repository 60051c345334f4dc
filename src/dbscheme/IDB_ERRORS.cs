/*
 * Declares four read/write string properties: TABLE, ERROR_CODE, MESSAGE and EXPLANATION.
 */
namespace ValviVex.dbscheme
{
    public interface IDB_ERRORS
    {
        string TABLE{get;set;}
        string ERROR_CODE{get;set;}
        string MESSAGE{get;set;}
        string EXPLANATION { get;set;}
    }
}
