/*
 * Declares a single parameterless Start method that returns a string.
 */
namespace ValviVex.lanlarix.Forms
{
	public interface IActivateGardaTro
	{
		string Start();
	}
}
