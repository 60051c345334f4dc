  
/*
 * Declares one parameterless, void Run method for implementers to supply.
 */
namespace ValviVex.evnerix
{
    public interface IThreadRunnable
    {
        void Run();
    }
}
