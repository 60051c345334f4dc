/*
 * Declares only read-write bool flags, covering card-entry features such as CVV, AVS, Level II,
 * tips, email and phone, and business types such as retail, medical, restaurant, lodging and Moto.
 */
namespace ValviVex.lanlarix.Forms
{
	public interface IFieldFlags
	{
		bool isCVV { get; set; }
		bool isSmallTicket { get; set; }
		bool isFullAVS { get; set; }
		bool isPartialAVS { get; set; }
		bool isLevelII { get; set; }
		bool isClerkServer { get; set; }
		bool isCounterTips { get; set; }
		bool isEmail { get; set; }
		bool isMinMax { get; set; }
		bool isPhone { get; set; }
		/// <summary>
		/// isAVSFatal and isAVSDispl are separate properties from isFullAVS and isPartialAVS, so
		/// each can be set on its own.
		/// </summary>
		bool isAVSFatal { get; set; }
		bool isAVSDispl { get; set; }
		bool isCVVDispl { get; set; }
		bool isLimitCredit { get; set; }
		bool isFullPayEP { get; set; }
		bool isACHPhone { get; set; }
		bool isACHAVS { get; set; }
		bool isEPPreAuth { get; set; }
		bool isAllowInitialPayment { get; set; }
		bool isRetail { get; set; }
		bool isMedical { get; set; }
		bool isRestaurant { get; set; }
		bool isLodging { get; set; }
		bool isMoto { get; set; }
		bool isRetailwMoto { get; set; }
		bool isKeyed { get; set; }
		bool isMasking { get; set; }
	}
}
