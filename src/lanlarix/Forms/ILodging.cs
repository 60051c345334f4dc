/*
 * Declares one setField method that takes no field name or value.
 */
namespace ValviVex.lanlarix.Forms
{
	public interface ILodging
	{
		void setField();
	}
}
