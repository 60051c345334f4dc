/*
 * Runs the card-charge and consent screens on a Windows Forms form. It takes keyed or swiped card
 * data, or bank-account data, and sends sales, refunds, auth-only, voice-auth, PIN-debit and ACH
 * requests through helper objects. It also records GardaTro consents (one time, annual, fixed
 * recurring, variable) with their payment schedules, and lists stored consents for authorizing,
 * printing or changing status. The host assigns controls through the public accessors, calls an
 * init overload to pick the database object, merchant and field flags, then calls Load, which
 * reads settings and ends in InitializeForm. InitializeForm turns the CM and PM enums into letter
 * and string codes, shows the matching panels and sets the authorize button caption.
 * btn_frmChargeAuthorize_Click then branches on that caption, with dbx, curMerchSet, flg,
 * gardatrotype, curChargeMode and includeInitialPayment shared across these calls.
 */
using System;
using System.IO;
using System.Security.Principal;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValviVex.lanlarix.Forms
{
    /// <summary>
    /// Has no base type and owns no window of its own. It drives the Form and panels handed to it
    /// through the accessors, and closes frm itself only when CAC is On.
    /// </summary>
    internal class bcChargeNow
    {

        #region Enumerations

        // chAutoClose  - fChargeNow Auto Close Mode
        public enum CHGAUTOCLOSE
        {
            /// <summary>
            /// Numbering starts at 1, so a field of this type left at its default 0 matches neither
            /// On nor Off. CAC is given Off in the constructor so that the close checks compare
            /// against a real member.
            /// </summary>
            On = 1,
            Off
        }

        // epLookupMode - GardaTro Lookup modes
        public enum EPLOOKUPMODE
        {
            /// <summary>
            /// Read only in the EPLookup branch of InitializeForm, where each member picks a status
            /// text for the lookup combo and a panel title before the search runs.
            /// </summary>
            Active = 1,
            Inactive,
            OnHold,
            Expired,
            Cancelled
        }

        // chargemode - Charge Form Mode
        public enum CHARGEMODE
        {
            /// <summary>
            /// setChargeMode maps each member to a one-letter code in curChargeMode: S, R, A, V, D
            /// or C. Only PinDebit sets isDebit true.
            /// </summary>
            Sale = 1,
            Refund,
            AuthOnly,
            VoiceAuth,
            PinDebit,
            ACH
        }

        // paymentmode - Payment Methods
        public enum PAYMENTMODE
        {
            /// <summary>
            /// setPaymentMode maps each member to the string that InitializeForm switches on.
            /// Process becomes "EPProcess"; every other member keeps its own name.
            /// </summary>
            PayNow = 1,
            OneTime,
            Annual,
            Recurring,
            Variable,
            Process,
            EPLookup
        }
        /// <summary>
        /// These four public fields default to 0, which is neither On nor Off. SetEPDefaults shows
        /// the matching consent-type button only when the host sets the field to On.
        /// </summary>
        public BTNONETIME BONETIME;
        public BTNANNUAL BANNUAL;
        public BTNRECURRING BRECURRING;
        public BTNVARIABLE BVARIABLE;

        // paymentType OneTime or recurring
        public enum PAYMENTTYPE
        {
            /// <summary>
            /// Chooses between SetForCreditCard and SetForACH in InitializeForm and SetPanels.
            /// chk_ACH_CheckedChanged and chk_CreditCard_CheckedChanged switch it.
            /// </summary>
            CreditCard = 1,
            ACH
        }

        /// <summary>
        /// Like the other button switches, this one is compared only against On.
        /// </summary>
        public enum BTNONETIME
        {
            On=1,
            Off
        }

        public enum BTNANNUAL
        {
            On=1,
            Off
        }

        public enum BTNRECURRING
        {
            On=1,
            Off
        }

        public enum BTNVARIABLE
        {
            On=1,
            Off
        }

        // automatically display script buttons on sales forms in Gardatro
        public enum BTNMSCRIPT
        {
            /// <summary>
            /// SCRIPT starts On in the constructor. The script button is still shown only in
            /// consent modes, where gardatrotype is above 0.
            /// </summary>
            On=1,
            Off
        }

        /// <summary>
        /// Public mode fields read by InitializeForm and the click handlers. CM and PM are set by
        /// every init overload, while EPL keeps its default 0 unless the host assigns it.
        /// </summary>
        public CHGAUTOCLOSE CAC;
        /// <summary>
        /// With EPL left at 0, the EPLookup branch shows the lookup panel but runs no search,
        /// because no case of its switch matches.
        /// </summary>
        public EPLOOKUPMODE EPL;
        public CHARGEMODE CM;
        public PAYMENTMODE PM;
        public PAYMENTTYPE PT;
        public BTNMSCRIPT SCRIPT;


        /// <summary>
        /// Load picks the provider from the ACH_PROVIDER setting. Its two members select different
        /// ACH field layouts in SetForACH and different sender classes in the SUBMIT branch and in
        /// authorizeConsent.
        /// </summary>
        private enum ACHPROVIDER
        {
            TELEDRAFT = 1, ACHNOW
        }
        /// <summary>
        /// Starts at 0, which matches neither provider. When the setting names neither one,
        /// SetForACH changes no provider-specific controls and SUBMIT reports "No ACH Provider
        /// available.".
        /// </summary>
        private ACHPROVIDER ACHP;

        #endregion

        #region Globals

        /// <summary>
        /// Shared helper for panel positioning, form clearing, card masking, numeric and date
        /// checks, and the mapping between consent type and status words and their codes.
        /// </summary>
        FormUtilities ut = new FormUtilities();
        /// <summary>
        /// Set to "Lookup" only by the EPLookup branches and never cleared in this class. From then
        /// on EP_ActionMenu_Opening limits the context menu to read-only items.
        /// </summary>
        private string curTransMode = "";
        /// <summary>
        /// Fixed at 1. Card receipts in DisplayAuthorizationResponse and AuthorizeResponse use it,
        /// while ACH, e-mail and consent printouts use curMerchantLocID.
        /// </summary>
        private int curLocID = 1;
        /// <summary>
        /// Both codes go out only for lodging merchants, formatted with "0" into SaleCode and
        /// ExtraChargesReasonCode by updateAuthInfo.
        /// </summary>
        private int restaurantReasonCode = 0;
        private int restaurantSaleCode = 1;

        /// <summary>
        /// Created fresh for each pin-pad use and set back to null after Dispose. It is non-null
        /// only while processDebit or a reset helper is running.
        /// </summary>
        private PinPad pp;
        /// <summary>
        /// Written through the flg setter, which stores new FieldFlags(value) rather than the
        /// passed object. Every init overload builds it, and InitializeForm reads it, so an init
        /// must run first.
        /// </summary>
        private FieldFlags m_flg;
        /// <summary>
        /// Batch and sequence numbers of the last request. They are drawn in AuthorizeCharge or
        /// updateDebitInfo and used to void a sale that fails fatal AVS.
        /// </summary>
        private int curBatchNo;
        private int curSeqNo;
        /// <summary>
        /// Copied from the Authorize object after each AuthorizeCharge. AuthorizeResponse formats
        /// the AVS and CVV codes, and curApprovalCode identifies the sale for a void.
        /// </summary>
        private string curAVSResponse;
        private string curCVVResponse;
        private string curApprovalCode;
        /// <summary>
        /// One-letter code from setChargeMode. It selects the card titles, the sign forced on
        /// amounts, whether AVS and CVV lines are added, and whether a receipt is offered.
        /// </summary>
        private string curChargeMode;
        /// <summary>
        /// Captured from the card-number box only when a swipe completes in
        /// txt_frmChargeCardNumber_Leave. updateDebitInfo sends it as the debit account number.
        /// </summary>
        private string curCardNumber;
        /// <summary>
        /// String form of PM used by the InitializeForm switch and passed to GardaTro.calcPayments.
        /// </summary>
        private string curPaymentMode;

        /// <summary>
        /// Raw merchant record and location fields. Some init overloads write them directly, which
        /// skips the settings load in the curMerchRec setter and the clamp in the curMerchantLocID
        /// setter.
        /// </summary>
        private int m_curmerchrec;
        private int m_curmerchlocid;
        private string m_user;
        private string m_cnn;
        /// <summary>
        /// Set to false here and never assigned elsewhere in this class. Every Visible and Enabled
        /// test against it therefore currently behaves as though it were writable.
        /// </summary>
        private bool frmChargeReadOnly = false;
        /// <summary>
        /// Mode number written by InitializeForm: 0 for PayNow and the lookup screens, 1 one time,
        /// 2 annual, 3 fixed recurring, 4 variable. It picks the save routine under SAVE and gates
        /// the date and schedule handlers.
        /// </summary>
        private int gardatrotype = 0;
        /// <summary>
        /// Setting values placed in the From amount box when the one time or annual screen opens.
        /// Load turns a blank setting into "0".
        /// </summary>
        private string defaultannual;
        private string defaultonetime;
        /// <summary>
        /// Host-supplied texts shown in the read-only description box for each consent type. The
        /// constructor sets them to empty strings.
        /// </summary>
        private string m_onetimemsg;
        private string m_annualmsg;
        private string m_recurringmsg;
        private string m_variablemsg;
        /// <summary>
        /// Caption for both initial-payment links, taken from the INITIAL_PAYMENT setting in Load.
        /// </summary>
        private string lnklabel;
        /// <summary>
        /// When it is at least 1, AuthorizeItem_Click charges this amount straight away instead of
        /// opening the amount dialog.
        /// </summary>
        private float m_processamount;

        /// <summary>
        /// Collects keystrokes from a card reader. Done marks a finished swipe; the clear handler
        /// replaces it with a new instance, and the card-number handlers reset it after use.
        /// </summary>
        private CardSwipe cs = new CardSwipe();
        /// <summary>
        /// Filled after an authorization with the stored record fetched from dbx, or with the
        /// voice-auth transaction. It is exposed through the transaction accessor.
        /// </summary>
        private Transaction m_transaction = new Transaction();
        /// <summary>
        /// True until an init overload runs. Load calls the parameterless init only while it is
        /// still true, so a host that has already called init keeps its own database and merchant.
        /// </summary>
        private bool NOINIT = true;
        /// <summary>
        /// True while a consent save also charges a first payment. It keeps the form filled after
        /// approval and changes the SAVE branch into charge-then-save.
        /// </summary>
        private bool includeInitialPayment = false;
        /// <summary>
        /// Hides CVV, AVS and lodging fields for PIN debit. setChargeMode and processDebit set it.
        /// </summary>
        private bool isDebit = false;
        /// <summary>
        /// Recomputed on every card-number leave or change. Each one also requires isKeyed, so a
        /// swiped card never shows AVS or CVV text and is never voided for AVS.
        /// </summary>
        private bool showAVS = false;
        private bool showCVV = false;
        private bool fatalAVS = false;
        /// <summary>
        /// True until a swipe completes and again after every clear. The PIN PAD branch refuses
        /// keyed cards.
        /// </summary>
        private bool isKeyed = false;
        /// <summary>
        /// Set only by init_adkad. It changes window titles, narrows the consent type list, hides
        /// menu items, and makes a recurring save add an annual consent.
        /// </summary>
        private bool isADKAD = false;
        private bool pinpadused = false;
        private string selectedmode;
        /// <summary>
        /// Results of the last search, in the same order as the rows btn_frmGardaTroSearch_Click
        /// adds to the list view.
        /// </summary>
        private EP_GardaTro[] epsearch;
        /// <summary>
        /// "S" after a search, or the status code last passed to LoadGardaTros. setGardaTroStatus
        /// uses it to refresh the list the same way it was filled.
        /// </summary>
        private string lastEPStatus;
        private int lastConsentID = 0;
        /// <summary>
        /// Null when the merchant has no settings record. Null hides the authorize button and makes
        /// the search and action-menu handlers return at once.
        /// </summary>
        private MerchantSettings curMerchSet;
        /// <summary>
        /// Database access object created or supplied by the init overloads. Nearly every method
        /// reads settings or records through it.
        /// </summary>
        private dbAccess dbx;
        /// <summary>
        /// Consent being built by a save routine. setCardinfo and setCheckinfo write into it, so
        /// the save routine must create it first.
        /// </summary>
        private GardaTro ep;
        /// <summary>
        /// Day count from GARDATRO_DAYS, used by txt_frmChargeNoDays_Leave when the days box is
        /// left blank.
        /// </summary>
        private int ep_days;
        /// <summary>
        /// Supplies LastChangedBy in saveAccount through its Name property.
        /// </summary>
        private WindowsIdentity winuser;
        #endregion

        #region Control Declarations

        #region Label Controls

        /// <summary>
        /// Like every control field below, this is set only through its public accessor, apart from
        /// the few InitializeControls creates. Any method touching such a control before the host
        /// assigns it throws NullReferenceException.
        /// </summary>
        private Label m_frmGardaTroTitle;
        private Label m_lblChargeTtlAmount;
        private Label m_lblChargePaymentAmount;
        private Label m_lblChargeLastPayment;
        private Label m_lblChargePhone;
        private Label m_lblEndDate;
        private Label m_lblCardTitle;
        private Label m_lblCVV;
        private Label m_lblAmount;
        private Label m_lblACHAmount;
        private Label m_lblEPFrom;
        private Label m_lblEPTo;
        private Label m_lblEPAmount;
        private Label m_lblCCACH;
        private Label m_lblACHAccountNo2;
        private Label m_lblApprovalCode;
        private Label m_lblZipCode;
        private Label m_lblState;
        private Label m_lblStreetAddress;
        private Label m_lblCity;
        private Label m_lblfrmChargeServer;
        private Label m_lblfrmChargeTip;
        private Label m_lblfrmChargeRoom;
        private Label m_lblArrivalDate;
        private Label m_lblDepartDate;
        private Label m_lblfrmChargeReason;
        private Label m_lblfrmChargeSaleCode;
        private Label m_lblfrmChargeExtra;
        private Label m_lblfrmChargeFname;
        private Label m_lblfrmChargeLname;
        private Label m_lblfrmChargeRefNo;
        private Label m_lblACHAccountType;
        private Label m_lblfrmChargeWarning;
        #endregion

        #region TextBox Controls

        private TextBox m_txtGardaTroDescr;
        /// <summary>
        /// Receives raw swipe keystrokes as well as typed numbers. It is hidden when masking is on,
        /// while its text still holds the real number used in requests.
        /// </summary>
        private TextBox m_frmChargeCardNumber;
        /// <summary>
        /// Shows the result of ut.Mask for the card number, or sixteen X characters for longer
        /// swipe text. It replaces the number box when flg.isMasking is set.
        /// </summary>
        private TextBox m_frmChargeAccountMasked;
        private TextBox m_frmChargeCVV;
        private TextBox m_frmChargeExpDate;
        private TextBox m_frmChargeFirstName;
        private TextBox m_frmChargeLastName;
        private TextBox m_frmChargeStreetAddress;
        private TextBox m_frmChargeCity;
        private TextBox m_frmChargeZipCode;
        private TextBox m_frmChargeShipZipCode;
        private TextBox m_frmChargeSalesTax;
        private TextBox m_frmChargeReferenceNo;
        /// <summary>
        /// Card amount box. txt_frmChargeAmount_Leave normalizes it to two decimals and a sign,
        /// which the request builders then strip of "." and "-".
        /// </summary>
        private TextBox m_frmChargeAmount;
        private TextBox m_ACHAmount;
        private TextBox m_frmChargeNoDays;
        private TextBox m_frmChargeNoPayments;
        private TextBox m_frmChargeToAmount;
        private TextBox m_frmChargeFromAmount;
        private TextBox m_frmGardaTroSearchValue;
        private TextBox m_frmChargeServiceDesc;
        private TextBox m_frmChargePatientFirstName;
        private TextBox m_frmChargePatientLastName;
        private TextBox m_frmChargeRefNo;
        private TextBox m_frmChargeServer;
        private TextBox m_frmChargeTip;
        private TextBox m_frmChargeExtras;
        private TextBox m_frmChargePhone;
        private TextBox m_frmChargeEmail;
        private TextBox m_frmChargeTtlAmount;
        private TextBox m_frmChargePaymentAmount;
        private TextBox m_frmChargeLastPayment;
        private TextBox m_frmChargeFolio;
        private TextBox m_frmChargeApprovalCode;
        private TextBox m_ACHPhoneCell;
        private TextBox m_ACHPhoneWork;
        private TextBox m_ACHPhoneHome;
        private TextBox m_ACHStreetAddress2;
        private TextBox m_ACHStreetAddress1;
        private TextBox m_ACHCity;
        private TextBox m_ACHZipCode;
        private TextBox m_ACHCheckNo;
        private TextBox m_ACHReference;
        private TextBox m_ACHAccountNumber;
        private TextBox m_ACHAccountNo2;
        private TextBox m_ACHABA;
        private TextBox m_ACHFirstName;
        private TextBox m_ACHLastName;
        private TextBox m_ACHPhone;
        /// <summary>
        /// Combo box despite the txt prefix of its accessor. Its Text is sent as the driver's
        /// license state.
        /// </summary>
        private ComboBox m_ACHDLState;
        private TextBox m_ACHDLNumber;
        private ComboBox m_ACHState;

        #endregion

        #region ComboBox Controls
        private ComboBox m_frmChargeState;
        private ComboBox m_frmChargeCardType;
        private ComboBox m_frmChargeReason;
        /// <summary>
        /// Its zero-based SelectedIndex plus 1 becomes Recurring.Period, both when the schedule
        /// grid is built and when a consent is saved.
        /// </summary>
        private ComboBox m_frmChargePeriod;
        private ComboBox m_frmChargeSaleCode;
        /// <summary>
        /// Filled by loadGardaTroTypes. Its text is turned into a type code by ut.consenttypeCode
        /// for searching.
        /// </summary>
        private ComboBox m_frmGardaTroType;
        /// <summary>
        /// Status words such as "Active" and "On Hold" are written here by InitializeForm and
        /// turned into codes by ut.statusTypeCode.
        /// </summary>
        private ComboBox m_frmGardaTroStatus;
        private ComboBox m_frmGardaTroSearchBy;
        /// <summary>
        /// Only index 0 to 2 are mapped to account types, in the SUBMIT branch and in setCheckinfo.
        /// </summary>
        private ComboBox m_ACHAccountType;

        #endregion

        #region DateTimePicker Controls

        /// <summary>
        /// Read both through Value and through Text parsed with ut.isDate and Convert.ToDateTime.
        /// </summary>
        private DateTimePicker m_frmChargeStartDate;
        private DateTimePicker m_frmChargeArrivalDate;
        private DateTimePicker m_frmChargeDepartDate;
        private DateTimePicker m_frmGardaTroFromDate;
        private DateTimePicker m_frmGardaTroToDate;
        private DateTimePicker m_ACHCheckDate;
        private DateTimePicker m_frmChargeEndDate;

        #endregion

        #region Button Controls

        private Button m_btnOneTime;
        private Button m_btnAnnual;
        private Button m_btnRecurring;
        private Button m_btnVariable;
        private Button m_btnExplain;
        private Button m_btnfrmChargeHelp;
        private Button m_btnfrmGardaTroHelp;
        private Button m_btnExistingGardaTros;
        private Button m_btnfrmChargeAuthorize;
        private Button m_btnfrmChargeClear;
        private Button m_btnfrmChargeBlankForm;

        #endregion

        #region TabControl, DataGridView and ListView Controls

        /// <summary>
        /// SelectedIndex 0 is the one-page layout and 1 the second tab. The consent save button
        /// appears on tab 1, or on tab 0 when flg.isFullPageEP is set.
        /// </summary>
        private TabControl m_tcGardaTro;
        /// <summary>
        /// Column 0 holds the payment date and column 1 the amount. The recurring and variable save
        /// routines read exactly NoPayments rows from it.
        /// </summary>
        private DataGridView m_grdfrmChargeSchedule;
        /// <summary>
        /// Each row has 15 columns in a fixed order. The action handlers read column 3 for the type
        /// word, 5 for the status word and 14 for the consent ID.
        /// </summary>
        private ListView m_lvfrmGardaTro;

        #endregion

        #region Groupbox and Panel Controls

        private GroupBox m_grpterms;
        private GroupBox m_grpphones;
        private GroupBox m_grpdl;
        private Panel m_grpavs;
        private GroupBox m_grpcardholder;
        private GroupBox m_grppurchasecard;
        private GroupBox m_grplodging;
        private Panel m_grpEPRecur;
        private Panel m_grpEPLimit;
        private GroupBox m_grpBankInfo;
        /// <summary>
        /// Window whose title the mode setup writes. It is closed after success only when CAC is
        /// On.
        /// </summary>
        private Form m_frm;
        private Panel m_pnlACH;
        private Panel m_pnlChargeCard;
        /// <summary>
        /// frmCharge is the entry panel and frmGardaTro the lookup panel. InitializeForm shows one
        /// and hides the other.
        /// </summary>
        private Panel m_frmCharge;
        private Panel m_frmGardaTro;

        #endregion

        #region CheckBox, RadioButton and ContextMenuStrip Controls

        /// <summary>
        /// The two check handlers keep these exclusive: checking one unchecks the other and
        /// switches PT.
        /// </summary>
        private CheckBox m_chkCreditCard;
        private CheckBox m_chkACH;
        /// <summary>
        /// Account-type boxes used by the TELEDRAFT layout. The four CheckedChanged handlers make
        /// consumer/business and checking/savings exclusive pairs.
        /// </summary>
        private CheckBox m_chkACHConsumer;
        private CheckBox m_chkACHBusiness;
        private CheckBox m_chkACHChecking;
        private CheckBox m_chkACHSavings;
        private CheckBox m_ckfrmChargeLastPayment;
        /// <summary>
        /// Which tax radio is checked decides LocalTaxFlagID in updateAuthInfo: "1" for tax
        /// included, "0" for tax not included, "2" for non-taxable.
        /// </summary>
        private RadioButton m_rbtfrmChargeTaxIncluded;
        private RadioButton m_rbtfrmChargeTaxNotIncluded;
        private RadioButton m_rbtfrmChargeNonTaxable;
        /// <summary>
        /// Items are looked up by name in EP_ActionMenu_Opening, so the menu must hold items with
        /// each name used there.
        /// </summary>
        private ContextMenuStrip m_EPActionMenu;

        #endregion

        #region LinkLabel Controls

        /// <summary>
        /// Each link toggles on its caption. "Skip Amount" means an initial payment is on and the
        /// next click turns it off.
        /// </summary>
        private LinkLabel m_lnkfrmChargePayment;
        private LinkLabel m_lnkPreAuth;
        private LinkLabel m_lnkfrmACHPayment;

        #endregion

        #endregion

        #region Public Accessors (Set/Get/Create)

        /// <summary>
        /// Each accessor returns or replaces its control field. A control replaced after Load is
        /// not set up again until InitializeForm or the matching setup routine runs.
        /// </summary>
        public Label lblfrmGardaTroTitle { get { return m_frmGardaTroTitle; } set { m_frmGardaTroTitle = value; } }
        public Label lblfrmChargeTtlAmount { get { return m_lblChargeTtlAmount; } set { m_lblChargeTtlAmount = value; } }
        public Label lblfrmChargePaymentAmount { get { return m_lblChargePaymentAmount; } set { m_lblChargePaymentAmount = value; } }
        public Label lblfrmChargeLastPayment { get { return m_lblChargeLastPayment; } set { m_lblChargeLastPayment = value; } }
        public Label lblfrmChargePhone { get { return m_lblChargePhone; } set { m_lblChargePhone = value; } }
        public Label lblEndDate { get { return m_lblEndDate; } set { m_lblEndDate = value; } }
        public Label lblCardTitle { get { return m_lblCardTitle; } set { m_lblCardTitle = value; } }
        public Label lblCVV { get { return m_lblCVV; } set { m_lblCVV = value; } }
        public Label lblAmount { get { return m_lblAmount; } set { m_lblAmount = value; } }
        public Label lblACHAmount { get { return m_lblACHAmount; } set { m_lblACHAmount = value; } }
        public Label lblEPfrom { get { return m_lblEPFrom; } set { m_lblEPFrom = value; } }
        public Label lblEPTo { get { return m_lblEPTo; } set { m_lblEPTo = value; } }
        public Label lblEPAmount { get { return m_lblEPAmount; } set { m_lblEPAmount = value; } }
        public Label lblCCACH { get { return m_lblCCACH; } set { m_lblCCACH = value; } }
        public Label lblACHAccountNo2 { get { return m_lblACHAccountNo2; } set { m_lblACHAccountNo2 = value; } }
        public Label lblApprovalCode { get { return m_lblApprovalCode; } set { m_lblApprovalCode = value; } }
        public Label lblZipCode { get { return m_lblZipCode; } set { m_lblZipCode = value; } }
        public Label lblState { get { return m_lblState; } set { m_lblState = value; } }
        public Label lblStreetAddress { get { return m_lblStreetAddress; } set { m_lblStreetAddress = value; } }
        public Label lblCity { get { return m_lblCity; } set { m_lblCity = value; } }
        public Label lblfrmChargeServer { get { return m_lblfrmChargeServer; } set { m_lblfrmChargeServer = value; } }
        public Label lblfrmChargeTip { get { return m_lblfrmChargeTip; } set { m_lblfrmChargeTip = value; } }
        public Label lblfrmChargeRoom { get { return m_lblfrmChargeRoom; } set { m_lblfrmChargeRoom = value; } }
        public Label lblfrmArrivalDate { get { return m_lblArrivalDate; } set { m_lblArrivalDate = value; } }
        public Label lblfrmDepartDate { get { return m_lblDepartDate; } set { m_lblDepartDate = value; } }
        public Label lblfrmChargeReason { get { return m_lblfrmChargeReason; } set { m_lblfrmChargeReason = value; } }
        public Label lblfrmChargeSaleCode { get { return m_lblfrmChargeSaleCode; } set { m_lblfrmChargeSaleCode = value; } }
        public Label lblfrmChargeExtra { get { return m_lblfrmChargeExtra; } set { m_lblfrmChargeExtra = value; } }
        public Label lblfrmChargeFname { get { return m_lblfrmChargeFname; } set { m_lblfrmChargeFname = value; } }
        public Label lblfrmChargeLname { get { return m_lblfrmChargeLname; } set { m_lblfrmChargeLname = value; } }
        public Label lblfrmChargeRefNo { get { return m_lblfrmChargeRefNo; } set { m_lblfrmChargeRefNo = value; } }
        public Label lblACHAccountType { get { return m_lblACHAccountType; } set { m_lblACHAccountType = value; } }
        public Label lblfrmChargeWarning { get { return m_lblfrmChargeWarning; } set { m_lblfrmChargeWarning = value; } }

        /// <summary>
        /// Creates only the tab control, both panels, and the lookup panel's pickers, combos, list
        /// view, title label and context menu, assigning them through their accessors. It neither
        /// sets their properties nor adds them to a parent, so the host still places them and
        /// supplies every other control.
        /// </summary>
        private void InitializeControls()
        {
            tcGardaTro = new TabControl();
            frmCharge = new System.Windows.Forms.Panel();
            frmGardaTro = new System.Windows.Forms.Panel();
            txtfrmGardaTroFromDate = new System.Windows.Forms.DateTimePicker();
            txtfrmGardaTroSearchBy = new System.Windows.Forms.ComboBox();
            txtfrmGardaTroSearchValue = new System.Windows.Forms.TextBox();
            txtfrmGardaTroStatus = new System.Windows.Forms.ComboBox();
            txtfrmGardaTroToDate = new System.Windows.Forms.DateTimePicker();
            txtfrmGardaTroType = new System.Windows.Forms.ComboBox();
            EPActionMenu = new System.Windows.Forms.ContextMenuStrip();
            lvfrmGardaTro = new System.Windows.Forms.ListView();
            lblfrmGardaTroTitle = new System.Windows.Forms.Label();
        }

        #region TextBox Public Accessors
        public TextBox txtGardaTroDescr { get { return m_txtGardaTroDescr; } set { m_txtGardaTroDescr = value; } }
        public TextBox txtfrmChargeCardNumber { get { return m_frmChargeCardNumber; } set { m_frmChargeCardNumber = value; } }
        public TextBox txtfrmChargeAccountMasked { get { return m_frmChargeAccountMasked; } set { m_frmChargeAccountMasked = value; } }
        public TextBox txtfrmChargeCVV { get { return m_frmChargeCVV; } set { m_frmChargeCVV = value; } }
        public TextBox txtfrmChargeExpDate { get { return m_frmChargeExpDate; } set { m_frmChargeExpDate = value; } }
        public TextBox txtfrmChargeFirstName { get { return m_frmChargeFirstName; } set { m_frmChargeFirstName = value; } }
        public TextBox txtfrmChargeLastName { get { return m_frmChargeLastName; } set { m_frmChargeLastName = value; } }
        public TextBox txtfrmChargeStreetAddress { get { return m_frmChargeStreetAddress; } set { m_frmChargeStreetAddress = value; } }
        public TextBox txtfrmChargeCity { get { return m_frmChargeCity; } set { m_frmChargeCity = value; } }
        public TextBox txtfrmChargeZipCode { get { return m_frmChargeZipCode; } set { m_frmChargeZipCode = value; } }
        public TextBox txtfrmChargeShipZipCode { get { return m_frmChargeShipZipCode; } set { m_frmChargeShipZipCode = value; } }
        public TextBox txtfrmChargeSalesTax { get { return m_frmChargeSalesTax; } set { m_frmChargeSalesTax = value; } }
        public TextBox txtfrmChargeReferenceNo { get { return m_frmChargeReferenceNo; } set { m_frmChargeReferenceNo = value; } }
        public TextBox txtfrmChargeAmount { get { return m_frmChargeAmount; } set { m_frmChargeAmount = value; } }
        public TextBox txtACHAmount { get { return m_ACHAmount; } set { m_ACHAmount = value; } }
        public TextBox txtfrmChargeNoDays { get { return m_frmChargeNoDays; } set { m_frmChargeNoDays = value; } }
        public TextBox txtfrmChargeNoPayments { get { return m_frmChargeNoPayments; } set { m_frmChargeNoPayments = value; } }
        public TextBox txtfrmChargeToAmount { get { return m_frmChargeToAmount; } set { m_frmChargeToAmount = value; } }
        public TextBox txtfrmChargeFromAmount { get { return m_frmChargeFromAmount; } set { m_frmChargeFromAmount = value; } }
        public TextBox txtfrmGardaTroSearchValue { get { return m_frmGardaTroSearchValue; } set { m_frmGardaTroSearchValue = value; } }
        public TextBox txtfrmChargeServiceDesc { get { return m_frmChargeServiceDesc; } set { m_frmChargeServiceDesc = value; } }
        public TextBox txtfrmChargePatientFirstName { get { return m_frmChargePatientFirstName; } set { m_frmChargePatientFirstName = value; } }
        public TextBox txtfrmChargePatientLastName { get { return m_frmChargePatientLastName; } set { m_frmChargePatientLastName = value; } }
        public TextBox txtfrmChargeRefNo { get { return m_frmChargeRefNo; } set { m_frmChargeRefNo = value; } }
        public TextBox txtfrmChargeServer { get { return m_frmChargeServer; } set { m_frmChargeServer = value; } }
        public TextBox txtfrmChargeTip { get { return m_frmChargeTip; } set { m_frmChargeTip = value; } }
        public TextBox txtfrmChargeExtras { get { return m_frmChargeExtras; } set { m_frmChargeExtras = value; } }
        public TextBox txtfrmChargePhone { get { return m_frmChargePhone; } set { m_frmChargePhone = value; } }
        public TextBox txtfrmChargeEmail { get { return m_frmChargeEmail; } set { m_frmChargeEmail = value; } }
        public TextBox txtfrmChargeTtlAmount { get { return m_frmChargeTtlAmount; } set { m_frmChargeTtlAmount = value; } }
        public TextBox txtfrmChargePaymentAmount { get { return m_frmChargePaymentAmount; } set { m_frmChargePaymentAmount = value; } }
        public TextBox txtfrmChargeLastPayment { get { return m_frmChargeLastPayment; } set { m_frmChargeLastPayment = value; } }
        public TextBox txtfrmChargeFolio { get { return m_frmChargeFolio; } set { m_frmChargeFolio = value; } }
        public TextBox txtfrmChargeApprovalCode { get { return m_frmChargeApprovalCode; } set { m_frmChargeApprovalCode = value; } }
        public TextBox txtACHPhoneCell { get { return m_ACHPhoneCell; } set { m_ACHPhoneCell = value; } }
        public TextBox txtACHPhoneWork { get { return m_ACHPhoneWork; } set { m_ACHPhoneWork = value; } }
        public TextBox txtACHPhoneHome { get { return m_ACHPhoneHome; } set { m_ACHPhoneHome = value; } }
        public TextBox txtACHStreetAddress2 { get { return m_ACHStreetAddress2; } set { m_ACHStreetAddress2 = value; } }
        public TextBox txtACHStreetAddress1 { get { return m_ACHStreetAddress1; } set { m_ACHStreetAddress1 = value; } }
        public TextBox txtACHCity { get { return m_ACHCity; } set { m_ACHCity = value; } }
        public TextBox txtACHZipCode { get { return m_ACHZipCode; } set { m_ACHZipCode = value; } }
        public TextBox txtACHCheckNo { get { return m_ACHCheckNo; } set { m_ACHCheckNo = value; } }
        public TextBox txtACHReference { get { return m_ACHReference; } set { m_ACHReference = value; } }
        public TextBox txtACHAccountNumber { get { return m_ACHAccountNumber; } set { m_ACHAccountNumber = value; } }
        public TextBox txtACHAccountNo2 { get { return m_ACHAccountNo2; } set { m_ACHAccountNo2 = value; } }
        public TextBox txtACHABA { get { return m_ACHABA; } set { m_ACHABA = value; } }
        public TextBox txtACHFirstName { get { return m_ACHFirstName; } set { m_ACHFirstName = value; } }
        public TextBox txtACHLastName { get { return m_ACHLastName; } set { m_ACHLastName = value; } }
        public TextBox txtACHPhone { get { return m_ACHPhone; } set { m_ACHPhone = value; } }
        public ComboBox txtACHDLState { get { return m_ACHDLState; } set { m_ACHDLState = value; } }
        public TextBox txtACHDLNumber { get { return m_ACHDLNumber; } set { m_ACHDLNumber = value; } }
        public ComboBox txtACHState { get { return m_ACHState; } set { m_ACHState = value; } }
        #endregion

        #region ComboBox Public Accessors

        public ComboBox txtfrmChargeState { get { return m_frmChargeState; } set { m_frmChargeState = value; } }
        public ComboBox txtfrmChargeCardType { get { return m_frmChargeCardType; } set { m_frmChargeCardType = value; } }
        public ComboBox txtfrmChargeReason { get { return m_frmChargeReason; } set { m_frmChargeReason = value; } }
        public ComboBox txtfrmChargePeriod { get { return m_frmChargePeriod; } set { m_frmChargePeriod = value; } }
        public ComboBox txtfrmChargeSaleCode { get { return m_frmChargeSaleCode; } set { m_frmChargeSaleCode = value; } }
        public ComboBox txtfrmGardaTroType { get { return m_frmGardaTroType; } set { m_frmGardaTroType = value; } }
        public ComboBox txtfrmGardaTroStatus { get { return m_frmGardaTroStatus; } set { m_frmGardaTroStatus = value; } }
        public ComboBox txtfrmGardaTroSearchBy { get { return m_frmGardaTroSearchBy; } set { m_frmGardaTroSearchBy = value; } }
        public ComboBox txtACHAccountType { get { return m_ACHAccountType; } set { m_ACHAccountType = value; } }

        #endregion

        #region DateTimePicker Public Accessors

        public DateTimePicker txtfrmChargeStartDate { get { return m_frmChargeStartDate; } set { m_frmChargeStartDate = value; } }
        public DateTimePicker txtfrmChargeArrivalDate { get { return m_frmChargeArrivalDate; } set { m_frmChargeArrivalDate = value; } }
        public DateTimePicker txtfrmChargeDepartDate { get { return m_frmChargeDepartDate; } set { m_frmChargeDepartDate = value; } }
        public DateTimePicker txtfrmGardaTroFromDate { get { return m_frmGardaTroFromDate; } set { m_frmGardaTroFromDate = value; } }
        public DateTimePicker txtfrmGardaTroToDate { get { return m_frmGardaTroToDate; } set { m_frmGardaTroToDate = value; } }
        public DateTimePicker txtACHCheckDate { get { return m_ACHCheckDate; } set { m_ACHCheckDate = value; } }
        public DateTimePicker txtfrmChargeEndDate { get { return m_frmChargeEndDate; } set { m_frmChargeEndDate = value; } }

        #endregion

        #region Button Public Accessors

        public Button btnOneTime { get { return m_btnOneTime; } set { m_btnOneTime = value; } }
        public Button btnAnnual { get { return m_btnAnnual; } set { m_btnAnnual = value; } }
        public Button btnRecurring { get { return m_btnRecurring; } set { m_btnRecurring = value; } }
        public Button btnVariable { get { return m_btnVariable; } set { m_btnVariable = value; } }
        public Button btnExplain { get { return m_btnExplain; } set { m_btnExplain = value; } }
        public Button btnfrmChargeHelp { get { return m_btnfrmChargeHelp; } set { m_btnfrmChargeHelp = value; } }
        public Button btnfrmGardaTroHelp { get { return m_btnfrmGardaTroHelp; } set { m_btnfrmGardaTroHelp = value; } }
        public Button btnExistingGardaTros { get { return m_btnExistingGardaTros; } set { m_btnExistingGardaTros = value; } }
        public Button btnfrmChargeAuthorize { get { return m_btnfrmChargeAuthorize; } set { m_btnfrmChargeAuthorize = value; } }
        public Button btnfrmChargeClear { get { return m_btnfrmChargeClear; } set { m_btnfrmChargeClear = value; } }
        public Button btnfrmChargeBlankForm { get { return m_btnfrmChargeBlankForm; } set { m_btnfrmChargeBlankForm = value; } }

        #endregion

        #region TabControl, DataGridView and ListView Public Accessors

        /// <summary>
        /// InitializeForm, SetPanels and SetEPFields read its SelectedIndex. The card and ACH check
        /// handlers force it back to 0.
        /// </summary>
        public TabControl tcGardaTro { get { return m_tcGardaTro; } set { m_tcGardaTro = value; } }
        public DataGridView grdfrmChargeSchedule { get { return m_grdfrmChargeSchedule; } set { m_grdfrmChargeSchedule = value; } }
        public ListView lvfrmGardaTro { get { return m_lvfrmGardaTro; } set { m_lvfrmGardaTro = value; } }

        #endregion

        #region Groupbox and Panel Public Accessors

        public GroupBox grpTerms { get { return m_grpterms; } set { m_grpterms = value; } }
        public GroupBox grpPhones { get { return m_grpphones; } set { m_grpphones = value; } }
        public GroupBox grpdl { get { return m_grpdl; } set { m_grpdl = value; } }
        public Panel grpAVS { get { return m_grpavs; } set { m_grpavs = value; } }
        public GroupBox grpCardHolder { get { return m_grpcardholder; } set { m_grpcardholder = value; } }
        public GroupBox grpPurchaseCard { get { return m_grppurchasecard; } set { m_grppurchasecard = value; } }
        public GroupBox grpfrmChargeLodging { get { return m_grplodging; } set { m_grplodging = value; } }
        public Panel grpEPRecur { get { return m_grpEPRecur; } set { m_grpEPRecur = value; } }
        public Panel grpEPLimit { get { return m_grpEPLimit; } set { m_grpEPLimit = value; } }
        public GroupBox grpBankInfo { get { return m_grpBankInfo; } set { m_grpBankInfo = value; } }
        /// <summary>
        /// Host window. Mode setup writes its title and the close checks call Close on it.
        /// </summary>
        public Form frm { get { return m_frm; } set { m_frm = value; } }
        public Panel pnlACH { get { return m_pnlACH; } set { m_pnlACH = value; } }
        public Panel pnlChargeCard { get { return m_pnlChargeCard; } set { m_pnlChargeCard = value; } }
        public Panel frmCharge { get { return m_frmCharge; } set { m_frmCharge = value; } }
        public Panel frmGardaTro { get { return m_frmGardaTro; } set { m_frmGardaTro = value; } }

        #endregion

        #region CheckBox, RadioButton and ContextMenuStrip Public Accessors

        public CheckBox chkCreditCard { get { return m_chkCreditCard; } set { m_chkCreditCard = value; } }
        public CheckBox chkACH { get { return m_chkACH; } set { m_chkACH = value; } }
        public CheckBox chkACHConsumer { get { return m_chkACHConsumer; } set { m_chkACHConsumer = value; } }
        public CheckBox chkACHBusiness { get { return m_chkACHBusiness; } set { m_chkACHBusiness = value; } }
        public CheckBox chkACHChecking { get { return m_chkACHChecking; } set { m_chkACHChecking = value; } }
        public CheckBox chkACHSavings { get { return m_chkACHSavings; } set { m_chkACHSavings = value; } }
        public CheckBox ckfrmChargeLastPayment { get { return m_ckfrmChargeLastPayment; } set { m_ckfrmChargeLastPayment = value; } }
        public RadioButton rbtfrmChargeTaxIncluded { get { return m_rbtfrmChargeTaxIncluded; } set { m_rbtfrmChargeTaxIncluded = value; } }
        public RadioButton rbtfrmChargeTaxNotIncluded { get { return m_rbtfrmChargeTaxNotIncluded; } set { m_rbtfrmChargeTaxNotIncluded = value; } }
        public RadioButton rbtfrmChargeNonTaxable { get { return m_rbtfrmChargeNonTaxable; } set { m_rbtfrmChargeNonTaxable = value; } }
        public ContextMenuStrip EPActionMenu { get { return m_EPActionMenu; } set { m_EPActionMenu = value; } }

        #endregion

        #region LinkLabel Public Accessors

        public LinkLabel lnkfrmChargePayment { get { return m_lnkfrmChargePayment; } set { m_lnkfrmChargePayment = value; } }
        public LinkLabel lnkPreAuth { get { return m_lnkPreAuth; } set { m_lnkPreAuth = value; } }
        public LinkLabel lnkfrmACHPayment { get { return m_lnkfrmACHPayment; } set { m_lnkfrmACHPayment = value; } }

        #endregion

        /// <summary>
        /// Exposes the last transaction. AuthorizeItem_Click also replaces it with a new
        /// Transaction before each consent charge.
        /// </summary>
        public Transaction transaction { get { return m_transaction; } set { m_transaction = value; } }
        public FieldFlags flg { get { return m_flg; } set { m_flg = new FieldFlags(value); } }
        /// <summary>
        /// The getter clamps the stored value to at least 1 and writes the clamp back, so 0 or -5
        /// reads as 1 and 3 stays 3. The setter clamps the same way.
        /// </summary>
        public int curMerchantLocID { get { if (m_curmerchlocid < 1  ) m_curmerchlocid = 1; return m_curmerchlocid; } set { if (value < 1 ) m_curmerchlocid = 1; else m_curmerchlocid = value; } }
        /// <summary>
        /// The setter creates dbx when it is null and reloads curMerchSet for any record above 0.
        /// Assigning 0 leaves the previous settings in place, and updateAuthInfo's assignment
        /// reloads them before every charge.
        /// </summary>
        public int curMerchRec { get { return m_curmerchrec; } set { m_curmerchrec = value; if (dbx == null) dbx = new dbAccess(); if (m_curmerchrec > 0) curMerchSet = dbx.getMerchantSettings(m_curmerchrec); } }
        /// <summary>
        /// Passed to Authorize.Usr on every card request and to GardaTro.User when consents are
        /// saved or their status changes.
        /// </summary>
        public string User { get { return m_user; } set { m_user = value; } }
        /// <summary>
        /// Stores a connection string for the host. The init overloads take their connection string
        /// as a parameter instead of reading this property.
        /// </summary>
        public string cnn { get { return m_cnn; } set { m_cnn = value; } }
        public string ONETIMEMSG { get { return m_onetimemsg; } set { m_onetimemsg = value; } }
        public string ANNUALMSG { get { return m_annualmsg; } set { m_annualmsg = value; } }
        public string RECURRINGMSG { get { return m_recurringmsg; } set { m_recurringmsg = value; } }
        public string VARIABLEMSG { get { return m_variablemsg; } set { m_variablemsg = value; } }
        /// <summary>
        /// Backs m_processamount; see that field for how AuthorizeItem_Click uses it.
        /// </summary>
        public float Process_Amount { get { return m_processamount; } set { m_processamount = value; } }
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the lookup controls first, then sets the defaults that exist before any init. CM,
        /// PM, EPL and the button switches keep their enum defaults until an init or the host sets
        /// them, and NOINIT stays true so Load can run the parameterless init.
        /// </summary>
        public bcChargeNow()
        {
            InitializeControls();
            CAC = CHGAUTOCLOSE.Off;
            PT = PAYMENTTYPE.CreditCard;
            SCRIPT = BTNMSCRIPT.On;
            ONETIMEMSG = "";
            ANNUALMSG = "";
            RECURRINGMSG = "";
            VARIABLEMSG = "";
            isADKAD = false;
            NOINIT = true;

        }
        #endregion

        #region Form Initialization
        /// <summary>
        /// Must run after the controls are assigned. It relies on dbx from an init overload, runs
        /// the parameterless init only if none ran, reloads merchant settings, reads display
        /// settings, and finishes with InitializeForm.
        /// </summary>
        public void Load()
        {
            if (NOINIT)
                init();

            // Reloads curMerchSet even when an init already loaded it. This also covers the
            // overloads that set m_curmerchrec directly without loading settings.
            setupMerchant();

            // The three settings are read as strings. The blank checks below assume
            // getSettingValue returns an empty string, not null, for a missing setting.
            lnklabel = dbx.getSettingValue("INITIAL_PAYMENT");
            defaultonetime = dbx.getSettingValue("DEFAULT_ONETIME");
            defaultannual = dbx.getSettingValue("DEFAULT_ANNUAL");

            if (lnklabel.Trim().Equals("")) lnklabel = "Initial_Payment";
            if (defaultonetime.Trim().Equals("")) defaultonetime = "0";
            if (defaultannual.Trim().Equals("")) defaultannual = "0";
            // Both initial-payment links share the same caption.
            lnkfrmACHPayment.Text = lnklabel;
            lnkfrmChargePayment.Text = lnklabel;
            lblfrmChargeWarning.Visible = false;

            // Convert.ToInt32 throws here if GARDATRO_DAYS is empty or not a number.
            ep_days = Convert.ToInt32(dbx.getSettingValue("GARDATRO_DAYS"));

            // No swipe has happened yet, so the card starts as keyed and AVS and CVV display
            // follow the flags.
            isKeyed = true;
            // Both combos are rebuilt from scratch, so calling Load again does not add duplicate
            // entries.
            loadTxnSearchBy();
            loadGardaTroTypes();

            // Help buttons show only when GARDATRO_HELP equals "TRUE" after trimming and
            // upper-casing; any other value hides them. The null checks let hosts leave these
            // buttons out.
            bool useHelp = dbx.getSettingValue("GARDATRO_HELP").Trim().ToUpper().Equals("TRUE");
            if (btnfrmChargeHelp != null) btnfrmChargeHelp.Visible = useHelp;
            if (btnfrmGardaTroHelp != null) btnfrmGardaTroHelp.Visible = useHelp;

            // The comparison ignores case and surrounding spaces. A value naming neither provider
            // leaves ACHP unchanged.
            string ap = dbx.getSettingValue("ACH_PROVIDER");
            if (ap.ToUpper().Trim().Equals("TELEDRAFT"))
            {
                ACHP = ACHPROVIDER.TELEDRAFT;
            }
            else if (ap.ToUpper().Trim().Equals("ACHNOW"))
            {
                ACHP = ACHPROVIDER.ACHNOW;
            }

            // Runs last so that the provider, default amounts and merchant settings read above are
            // in place when panels and captions are chosen.
            InitializeForm();
        }

        private void setupMerchant()
        {
            // Uses the raw field, so a record of 0 or below is still passed to
            // getMerchantSettings.
            curMerchSet = dbx.getMerchantSettings(m_curmerchrec);
            // A null result only shows a message. Loading continues, and a null curMerchSet later
            // hides the authorize button and blocks searches.
            if (curMerchSet == null)
                MessageBox.Show("Merchant RECNO: " + m_curmerchrec.ToString() + " does not have a valid registration key.");
        }

        /// <summary>
        /// Can run many times: Load, init_ht, tab changes, card/ACH switching and the consent
        /// buttons all call it. Each call re-derives the letter and string codes from CM and PM
        /// before choosing panels, so assigning CM or PM only takes effect when this runs again.
        /// </summary>
        public void InitializeForm()
        {
            setChargeMode(CM);
            setPaymentMode(PM);
            // Only a starting value. For card entry, setAVS inside SetForCreditCard overwrites
            // grpAVS visibility from the card AVS flags.
            grpAVS.Visible = flg.isACHAVS;
            // With masking on, the real number box is hidden and the masked copy shown, while
            // requests still read the hidden box's text.
            if (flg.isMasking)
            {
                txtfrmChargeCardNumber.Visible = false;
                txtfrmChargeAccountMasked.Visible = true;
            }
            else
            {
                txtfrmChargeCardNumber.Visible = true;
                txtfrmChargeAccountMasked.Visible = false;
            }

            // All three links start hidden. SetEPDefaults and SetEPFields show them again in the
            // consent modes.
            lnkfrmChargePayment.Visible = false;
            lnkPreAuth.Visible = false;
            lnkfrmACHPayment.Visible = false;

            // Each consent case sets only its own flag, so at most one is true when the four are
            // passed to SetEPFields.
            bool isOneTime = false;
            bool isAnnual = false;
            bool isRecurring = false;
            bool isVariable = false;
            switch (curPaymentMode)
            {
                // gardatrotype is set to 0 before SetPanels, so SetPanels takes its PayNow branch
                // and calls SetForCreditCard or SetForACH itself.
                case "PayNow":
                    gardatrotype = 0;
                    SetPanels();
                    // Authorizing needs merchant settings; without them the button stays hidden.
                    btnfrmChargeAuthorize.Visible = curMerchSet != null && !frmChargeReadOnly;
                    btnfrmChargeClear.Visible = !frmChargeReadOnly;
                    txtfrmChargeCardNumber.Focus();
                    break;
                case "OneTime":
                    // On tab 1 the flag is always true. On tab 0 it follows flg.isFullPageEP, so
                    // when that flag is off, SAVE and Clear stay hidden and SetEPFields receives
                    // four false flags and hides the terms group.
                    isOneTime = tcGardaTro.SelectedIndex == 1 ? true : flg.isFullPageEP;
                    // Set before SetPanels so SetPanels takes the consent branch and shows the tab
                    // control and blank-form button.
                    gardatrotype = 1;
                    SetPanels();
                    // Sets the payment-type captions and fields. The title and caption assignments
                    // just below then overwrite what these routines set.
                    if (PT == PAYMENTTYPE.CreditCard)           // Credit Cart Type
                    {
                        SetForCreditCard();
                    }
                    else if ( PT == PAYMENTTYPE.ACH)            // ACH transaction
                    {
                        SetForACH();
                    }
                    frm.Text = "GardaTro - One Time";
                    // Shown only when merchant settings exist, the form is writable, and the one
                    // time flag is true.
                    btnfrmChargeAuthorize.Visible = curMerchSet != null && !frmChargeReadOnly ? isOneTime : false;
                    btnfrmChargeClear.Visible = frmChargeReadOnly ? false : isOneTime;
                    if (btnExistingGardaTros != null) btnExistingGardaTros.Visible = isADKAD;
                    // "SAVE" replaces the AUTHORIZE or SUBMIT caption set above, which routes the
                    // next click to the consent-save branch.
                    btnfrmChargeAuthorize.Text = "SAVE";
                    if (isADKAD) lblCardTitle.Text = "Add New One Time Consent";
                    else lblCardTitle.Text = "One Time Consent";
                    // SetEPDefaults hides the amount, CVV and approval fields first. SetEPFields
                    // then shows what the layout needs, so swapping the two calls would leave the
                    // initial-payment fields hidden.
                    SetEPDefaults();
                    SetEPFields(isOneTime, isAnnual, isRecurring, isVariable);
                    if (txtGardaTroDescr != null) txtGardaTroDescr.Text = ONETIMEMSG;
                    // Starts the form with the DEFAULT_ONETIME amount and a zero upper bound. The
                    // upper bound is only used when flg.isMinMax shows the range boxes.
                    txtfrmChargeFromAmount.Text = defaultonetime;
                    txtfrmChargeToAmount.Text = "0.00";
                    break;

                case "Annual":
                    // Same tab and full-page rule as the one time case, applied to the annual
                    // flag.
                    isAnnual = tcGardaTro.SelectedIndex == 1 ? true : flg.isFullPageEP;
                    gardatrotype = 2;
                    SetPanels();
                    if (PT == PAYMENTTYPE.CreditCard)           // Credit Cart Type
                    {
                        SetForCreditCard();
                    }
                    else if (PT == PAYMENTTYPE.ACH)            // ACH transaction
                    {
                        SetForACH();
                    }
                    frm.Text = "GardaTro - Annual";
                    btnfrmChargeAuthorize.Visible = curMerchSet != null && !frmChargeReadOnly ? isAnnual : false;
                    btnfrmChargeClear.Visible = frmChargeReadOnly ? false : isAnnual;
                    if (btnExistingGardaTros != null) btnExistingGardaTros.Visible = isADKAD;
                    btnfrmChargeAuthorize.Text = "SAVE";
                    if (isADKAD) lblCardTitle.Text = "Add New Annual Consent";
                    else lblCardTitle.Text = "Annual Consent";
                    SetEPDefaults();
                    SetEPFields(isOneTime, isAnnual, isRecurring, isVariable);
                    if (txtGardaTroDescr != null) txtGardaTroDescr.Text = ANNUALMSG;
                    // Annual consents start from DEFAULT_ANNUAL the same way one time consents use
                    // DEFAULT_ONETIME.
                    txtfrmChargeFromAmount.Text = defaultannual;
                    txtfrmChargeToAmount.Text = "0.00";
                    break;

                case "Recurring":
                    // Recurring keeps whatever amounts are already in the boxes. SetEPFields
                    // finishes by running CalcPayment, which rebuilds the schedule grid.
                    isRecurring = tcGardaTro.SelectedIndex == 1 ? true : flg.isFullPageEP;
                    gardatrotype = 3;
                    SetPanels();
                    if (PT == PAYMENTTYPE.CreditCard)           // Credit Cart Type
                    {
                        SetForCreditCard();
                    }
                    else if (PT == PAYMENTTYPE.ACH)            // ACH transaction
                    {
                        SetForACH();
                    }
                    frm.Text = "GardaTro - Fixed Recurring";
	                btnfrmChargeAuthorize.Visible = curMerchSet != null && !frmChargeReadOnly ? isRecurring : false;
                    btnfrmChargeClear.Visible = frmChargeReadOnly ? false : isRecurring;
                    if (btnExistingGardaTros != null) btnExistingGardaTros.Visible = isADKAD;
	                btnfrmChargeAuthorize.Text = "SAVE";
                    if (isADKAD) lblCardTitle.Text = "Add New Recurring Schedule";
                    else lblCardTitle.Text = "Recurring Schedule";
                    SetEPDefaults();
                    SetEPFields(isOneTime, isAnnual, isRecurring, isVariable);
                    if (txtGardaTroDescr != null) txtGardaTroDescr.Text = RECURRINGMSG;
                    break;
                case "Variable":
                    // Variable uses the same tab rule. SetEPFields makes the grid's amount column
                    // editable only in this mode.
                    isVariable = tcGardaTro.SelectedIndex == 1 ? true : flg.isFullPageEP;
                    gardatrotype = 4;
                    SetPanels();
                    if (PT == PAYMENTTYPE.CreditCard)           // Credit Cart Type
                    {
                        SetForCreditCard();
                    }
                    else if (PT == PAYMENTTYPE.ACH)            // ACH transaction
                    {
                        SetForACH();
                    }
                    frm.Text = "GardaTro - Variable Recurring";
                    btnfrmChargeAuthorize.Visible = curMerchSet != null && !frmChargeReadOnly ? isVariable : false;
                    btnfrmChargeClear.Visible = frmChargeReadOnly ? false : isVariable;
                    if (btnExistingGardaTros != null) btnExistingGardaTros.Visible = isADKAD;
                    btnfrmChargeAuthorize.Text = "SAVE";
                    if (isADKAD) lblCardTitle.Text = "Add New Variable Schedule";
                    else lblCardTitle.Text = "Variable Schedule";
                    SetEPDefaults();
                    SetEPFields(isOneTime, isAnnual, isRecurring, isVariable);
                    if (txtGardaTroDescr != null) txtGardaTroDescr.Text = VARIABLEMSG;
                    break;

                // Shows the lookup panel for authorizing stored consents. gardatrotype is 0, so
                // SetCheckMode hides the card/ACH choice.
                case "EPProcess":
                    frmCharge.Visible = false;
                    frmGardaTro.Visible = true;
                    ut.positionPanel(frmGardaTro);
                    frm.Text = "GardaTro - Process/Authorize";
                    gardatrotype = 0;
                    SetCheckMode();
                    lblfrmGardaTroTitle.Text = "Available GardaTros";
                    // The status text is set before the search so the first result list holds only
                    // Active consents.
                    txtfrmGardaTroStatus.Text = "Active";
                    // The search runs before the date pickers are set. If the pickers'
                    // ValueChanged handlers are wired, each assignment below runs the search again
                    // with the new range.
                    btn_frmGardaTroSearch_Click();
                    txtfrmGardaTroFromDate.Value = dbx.getMinGardaTroStartDate();
                    // The range ends tomorrow so that consents starting today fall inside it.
                    txtfrmGardaTroToDate.Value = DateTime.Today.AddDays(1);
                    break;

                case "EPLookup":
                    frmCharge.Visible = false;
                    frmGardaTro.Visible = true;
                    ut.positionPanel(frmGardaTro);
                    // Each case sets the title, a status text, and "Lookup" mode, which limits the
                    // context menu to read-only items.
                    switch (EPL)
                    {
                        case EPLOOKUPMODE.Active:
                            lblfrmGardaTroTitle.Text = "Active GardaTros";
                            gardatrotype = 0;
                            txtfrmGardaTroStatus.Text = "Active";
                            curTransMode = "Lookup";
                            btn_frmGardaTroSearch_Click();
                            txtfrmGardaTroFromDate.Value = dbx.getMinGardaTroStartDate();
                            txtfrmGardaTroToDate.Value = DateTime.Today.AddDays(1);
                            break;
                        case EPLOOKUPMODE.OnHold:
                            lblfrmGardaTroTitle.Text = "GardaTros Onhold";
                            gardatrotype = 0;
                            curTransMode = "Lookup";
                            txtfrmGardaTroStatus.Text = "On Hold";
                            btn_frmGardaTroSearch_Click();
                            txtfrmGardaTroFromDate.Value = dbx.getMinGardaTroStartDate();
                            txtfrmGardaTroToDate.Value = DateTime.Today.AddDays(1);
                            break;
                        case EPLOOKUPMODE.Inactive:
                            lblfrmGardaTroTitle.Text = "Inactive GardaTros";
                            gardatrotype = 0;
                            curTransMode = "Lookup";
                            txtfrmGardaTroStatus.Text = "InActive";
                            btn_frmGardaTroSearch_Click();
                            txtfrmGardaTroFromDate.Value = dbx.getMinGardaTroStartDate();
                            txtfrmGardaTroToDate.Value = DateTime.Today.AddDays(1);
                            break;
                        case EPLOOKUPMODE.Expired:
                            lblfrmGardaTroTitle.Text = "Expired GardaTros";
                            gardatrotype = 0;
                            curTransMode = "Lookup";
                            txtfrmGardaTroStatus.Text = "Expired";
                            btn_frmGardaTroSearch_Click();
                            txtfrmGardaTroFromDate.Value = dbx.getMinGardaTroStartDate();
                            txtfrmGardaTroToDate.Value = DateTime.Today.AddDays(1);
                            break;
                        case EPLOOKUPMODE.Cancelled:
                            lblfrmGardaTroTitle.Text = "Cancelled GardaTros";
                            gardatrotype = 0;
                            curTransMode = "Lookup";
                            txtfrmGardaTroStatus.Text = "Cancelled";
                            btn_frmGardaTroSearch_Click();
                            txtfrmGardaTroFromDate.Value = dbx.getMinGardaTroStartDate();
                            txtfrmGardaTroToDate.Value = DateTime.Today.AddDays(1);
                            break;
                    } // switch
                    break;

            }

            // The script button applies only to GardaTro modes, never to PayNow.
            btnExplain.Visible = (gardatrotype > 0) && (SCRIPT == BTNMSCRIPT.On);
 
        }
        #region Combo Box Loading
        /// <summary>
        /// Index 0 is blank, and two entries come from the PURCHASER_TEXT and REFERENCE_TEXT
        /// settings. The selected text itself is passed to searchGardaTro as the search-by value,
        /// and btn_ExistingGardaTros_Click relies on this when it passes REFERENCE_TEXT.
        /// </summary>
        private void loadTxnSearchBy()
        {
            txtfrmGardaTroSearchBy.Items.Clear();
            txtfrmGardaTroSearchBy.Items.Add("");
            txtfrmGardaTroSearchBy.Items.Add(dbx.getSettingValue("PURCHASER_TEXT"));
            txtfrmGardaTroSearchBy.Items.Add("Card Number");
            txtfrmGardaTroSearchBy.Items.Add("Cardholder Name");
            txtfrmGardaTroSearchBy.Items.Add(dbx.getSettingValue("REFERENCE_TEXT"));
        }

        /// <summary>
        /// Starts with a blank entry meaning no type filter. In ADKAD mode only Annual and Recur
        /// Fixed are offered.
        /// </summary>
        private void loadGardaTroTypes()
        {
            txtfrmGardaTroType.Items.Clear();
            txtfrmGardaTroType.Items.Add("");
            if (isADKAD)
            {
                txtfrmGardaTroType.Items.Add("Annual");
                txtfrmGardaTroType.Items.Add("Recur Fixed");
            }
            else
            {
                txtfrmGardaTroType.Items.Add("One Time");
                txtfrmGardaTroType.Items.Add("Annual");
                txtfrmGardaTroType.Items.Add("Recur Fixed");
                txtfrmGardaTroType.Items.Add("Recur Variable");
            }
        }
        #endregion
        #endregion


        #region Screen Prep Routines
        /// <summary>
        /// Default setup: a new dbAccess, Sale/PayNow, retail flags with partial AVS and no CVV.
        /// Assigning curMerchRec through its setter loads merchant settings right away.
        /// </summary>
        public void init()
        {
            dbx = new dbAccess();
            NOINIT = false;
            CM = CHARGEMODE.Sale;
            PM = PAYMENTMODE.PayNow;
            setChargeMode(CM);
            setPaymentMode(PM);
            curMerchRec = dbx.getCurrentMerchant();
            curMerchantLocID = 1;
            includeInitialPayment = false;
            PT = PAYMENTTYPE.CreditCard;
            // Replaces any flags the host set earlier, so host flag changes must come after init.
            flg = new FieldFlags();
            flg.isRetail = true;
            flg.isPartialAVS = true;
            flg.isCVV = false;
            // chkCreditCard must already be assigned. Checking it last means any wired
            // CheckedChanged handler sees the mode and flags set above.
            chkCreditCard.Checked = true;
        }

        /// <summary>
        /// Same as init() except dbAccess gets the connection string. The location is written to
        /// the field directly instead of through the clamping setter.
        /// </summary>
        public void init(string cnn)
        {
            dbx = new dbAccess(cnn);
            NOINIT = false;
            CM = CHARGEMODE.Sale;
            PM = PAYMENTMODE.PayNow;
            setChargeMode(CM);
            setPaymentMode(PM);
            curMerchRec = dbx.getCurrentMerchant();
            m_curmerchlocid = 1;
            includeInitialPayment = false;
            PT = PAYMENTTYPE.CreditCard;
            flg = new FieldFlags();
            flg.isRetail = true;
            flg.isPartialAVS = true;
            flg.isCVV = false;
            chkCreditCard.Checked = true;
        }

        /// <summary>
        /// Convenience overload that builds a default dbAccess and passes it on.
        /// </summary>
        public void init(int merchrec, int locid)
        {
            init(new dbAccess(), merchrec, locid);
        }

        /// <summary>
        /// Takes a caller-supplied dbAccess. Merchant and location go straight into the fields, so
        /// no settings load here and curMerchSet comes from setupMerchant when Load runs.
        /// </summary>
        public void init(dbAccess db, int merchrec, int locid)
        {
            dbx = db;
            m_curmerchrec = merchrec;
            m_curmerchlocid = locid;
            NOINIT = false;
            CM = CHARGEMODE.Sale;
            PM = PAYMENTMODE.PayNow;
            setChargeMode(CM);
            setPaymentMode(PM);
            includeInitialPayment = false;
            PT = PAYMENTTYPE.CreditCard;
            flg = new FieldFlags();
            flg.isRetail = true;
            flg.isPartialAVS = true;
            flg.isCVV = false;
            chkCreditCard.Checked = true;
        }

        /// <summary>
        /// Same as the dbAccess overload, but builds dbAccess from a connection string.
        /// </summary>
        public void init(string cnn,int merchrec, int locid)
        {
            dbx = new dbAccess(cnn);
            m_curmerchrec = merchrec;
            m_curmerchlocid = locid;
            NOINIT = false;
            CM = CHARGEMODE.Sale;
            PM = PAYMENTMODE.PayNow;
            setChargeMode(CM);
            setPaymentMode(PM);
            includeInitialPayment = false;
            PT = PAYMENTTYPE.CreditCard;
            flg = new FieldFlags();
            flg.isRetail = true;
            flg.isPartialAVS = true;
            flg.isCVV = false;
            chkCreditCard.Checked = true;
        }

        /// <summary>
        /// Medical setup with full AVS, CVV, both displayed, and a read-only amount that the host
        /// presumably fills through setField. It calls InitializeForm itself.
        /// </summary>
        public void init_ht(string chargemode)
        {
            dbx = new dbAccess();
            NOINIT = false;

            flg = new FieldFlags();
            flg.isRetail = false;
            flg.isMedical = true;
            flg.isFullAVS = true;
            flg.isCVV = true;
            flg.isAVSDispl = true;
            flg.isCVVDispl = true;

            includeInitialPayment = false;
            // These flags are computed from the new FieldFlags. isAVSFatal is never set in this
            // method, so fatalAVS takes whatever default FieldFlags gives it.
            showAVS = (flg.isFullAVS || flg.isPartialAVS) && flg.isAVSDispl;
            showCVV = flg.isCVV && flg.isCVVDispl;
            fatalAVS = (flg.isFullAVS || flg.isPartialAVS) && flg.isAVSFatal;
            txtfrmChargeAmount.ReadOnly = true;

            // Written to the field directly, so curMerchSet stays as it was. Unless the host set
            // curMerchRec before, the InitializeForm call below runs with null settings and hides
            // the authorize button until Load reloads them.
            m_curmerchrec = dbx.getCurrentMerchant();
            m_curmerchlocid = 1;
            frmCharge.Visible = true;
            ckfrmChargeLastPayment.Checked = false;
            txtfrmChargeLastPayment.Enabled = false;
            CM = CHARGEMODE.Sale;
            PM = PAYMENTMODE.PayNow;
            PT = PAYMENTTYPE.CreditCard;
            setChargeMode(CM);
            setPaymentMode(PM);
            showAVS = (flg.isFullAVS || flg.isPartialAVS) && flg.isAVSDispl;
            showCVV = flg.isCVV && flg.isCVVDispl;
            fatalAVS = (flg.isFullAVS || flg.isPartialAVS) && flg.isAVSFatal;
            InitializeForm();

            chkCreditCard.Checked = true;

        }

        /// <summary>
        /// Medical setup with partial AVS, no CVV, nothing displayed, and an editable amount.
        /// Unlike init_ht it does not call InitializeForm, leaving that to Load or the host.
        /// </summary>
        public void init_medical()
        {
            dbx = new dbAccess();
            NOINIT = false;
            flg = new FieldFlags();
            flg.isRetail = false;
            flg.isMedical = true;
            flg.isFullAVS = false;
            flg.isPartialAVS = true;
            flg.isCVV = false;
            flg.isAVSDispl = false;
            flg.isCVVDispl = false;
            ut.positionPanel(frmCharge);
            includeInitialPayment = false;
            PM = PAYMENTMODE.PayNow;
            CM = CHARGEMODE.Sale;
            setChargeMode(CM);
            setPaymentMode(PM);
            PT = PAYMENTTYPE.CreditCard;
            showAVS = (flg.isFullAVS || flg.isPartialAVS) && flg.isAVSDispl;
            showCVV = flg.isCVV && flg.isCVVDispl;
            fatalAVS = (flg.isFullAVS || flg.isPartialAVS) && flg.isAVSFatal;
            txtfrmChargeAmount.ReadOnly = false;
            m_curmerchrec = dbx.getCurrentMerchant();
            m_curmerchlocid = 1;
            frmCharge.Visible = true;
            ckfrmChargeLastPayment.Checked = false;
            txtfrmChargeLastPayment.Enabled = false;
            showAVS = (flg.isFullAVS || flg.isPartialAVS) && flg.isAVSDispl;
            showCVV = flg.isCVV && flg.isCVVDispl;
            fatalAVS = (flg.isFullAVS || flg.isPartialAVS) && flg.isAVSFatal;
            chkCreditCard.Checked = true;
        }

        public void init_adkad(dbAccess db, int merchrec, int locid)
        {
            // ADKAD mode must be set before init, which later reads it through loadGardaTroTypes
            // and the form setup.
            isADKAD = true;
            init(db, merchrec, locid);
        }

        /// <summary>
        /// Builds dbAccess with no arguments, then initializes it with the connection string and
        /// the "DSN" argument. It turns on full AVS and CVV without the partial AVS flag the other
        /// retail inits set.
        /// </summary>
        public void init_SYS(string cnn, int merchrec, int locid)
        {
            dbx = new dbAccess();
            dbx.init(cnn, "DSN");
            m_curmerchrec = merchrec;
            m_curmerchlocid = locid;
            NOINIT = false;
            CM = CHARGEMODE.Sale;
            PM = PAYMENTMODE.PayNow;
            setChargeMode(CM);
            setPaymentMode(PM);
            includeInitialPayment = false;
            PT = PAYMENTTYPE.CreditCard;
            flg = new FieldFlags();
            flg.isRetail = true;
            flg.isFullAVS = true;
            flg.isCVV = true;
            chkCreditCard.Checked = true;
        }

        /// <summary>
        /// The letter codes are compared as strings elsewhere: "R" flips the amount sign, "S" and
        /// "A" get AVS/CVV text, "A" skips receipts and "V" takes the voice path. The default
        /// branch leaves isDebit unchanged.
        /// </summary>
        private void setChargeMode(CHARGEMODE mode)
        {
            curChargeMode = "S";
            switch (mode)
            {
                case CHARGEMODE.Sale:
                    curChargeMode = "S";
                    isDebit = false;
                    break;
                case CHARGEMODE.Refund:
                    curChargeMode = "R";
                    isDebit = false;
                    break;
                case CHARGEMODE.AuthOnly:
                    curChargeMode = "A";
                    isDebit = false;
                    break;
                case CHARGEMODE.VoiceAuth:
                    curChargeMode = "V";
                    isDebit = false;
                    break;
                case CHARGEMODE.PinDebit:
                    curChargeMode = "D";
                    isDebit = true;
                    break;
                case CHARGEMODE.ACH:
                    curChargeMode = "C";
                    isDebit = false;
                    break;
                default:
                    curChargeMode = "S";
                    break;
            }
        }

        /// <summary>
        /// Any value outside the enum falls back to "PayNow", the same as a fresh form.
        /// </summary>
        private void setPaymentMode(PAYMENTMODE mode)
        {
            switch (mode)
            {
                case PAYMENTMODE.PayNow:
                    curPaymentMode = "PayNow";
                    break;
                case PAYMENTMODE.OneTime:
                    curPaymentMode = "OneTime";
                    break;
                case PAYMENTMODE.Annual:
                    curPaymentMode = "Annual";
                    break;
                case PAYMENTMODE.Recurring:
                    curPaymentMode = "Recurring";
                    break;
                case PAYMENTMODE.Variable:
                    curPaymentMode = "Variable";
                    break;
                case PAYMENTMODE.Process:
                    curPaymentMode = "EPProcess";
                    break;

                case PAYMENTMODE.EPLookup:
                    curPaymentMode = "EPLookup";
                    break;
                default:
                    curPaymentMode = "PayNow";
                    break;
            }
        }

        /// <summary>
        /// The card/ACH choice is shown only for GardaTro modes at merchants that take ACH.
        /// </summary>
        private void SetCheckMode()
        {
            // With null merchant settings the method changes nothing, so the checkboxes keep their
            // previous visibility. The choice appears only for consent modes at merchants with
            // DOES_ACH.
            if (curMerchSet != null)
            {
                if ((curMerchSet.DOES_ACH) && (gardatrotype != 0))
                {
                    chkCreditCard.Visible = true;
                    chkACH.Visible = true;
                    lblCCACH.Visible = true;
                }
                else
                {
                    chkCreditCard.Visible = false;
                    chkACH.Visible = false;
                    lblCCACH.Visible = false;
                }
            }
        }

        /// <summary>
        /// Sets titles and captions from curChargeMode, then shared card visibility. Code "C"
        /// matches no case, so the previous title and caption stay.
        /// </summary>
        private void SetForCreditCard()
        {
            switch (curChargeMode)
            {
                case "S":
                    lblCardTitle.Text = "Credit Card Payment";
                    if (isADKAD)
                    {
                        frm.Text = "Credit Cards on File";
                        // ADKAD sales keep the AUTHORIZE caption but show a different window
                        // title.
                        btnfrmChargeAuthorize.Text = "AUTHORIZE";
                    }
                    else
                    {
                        frm.Text = "PayNow - Credit Card";
                        btnfrmChargeAuthorize.Text = "AUTHORIZE";
                    }
                    break;
                case "R":
                    lblCardTitle.Text = "Credit Card Refund";
                    frm.Text = "PayNow - Refund";
                    btnfrmChargeAuthorize.Text = "CREDIT";
                    break;
                case "V":
                    lblCardTitle.Text = "Voice Authorization";
                    frm.Text = "PayNow - Voice Auth";
                    btnfrmChargeAuthorize.Text = "AUTHORIZE";
                    break;
                case "A":
                    lblCardTitle.Text = "Auth only - No Settlement";
                    frm.Text = "PayNow - Auth only";
                    btnfrmChargeAuthorize.Text = "AUTHORIZE";
                    break;
                case "D":
                    lblCardTitle.Text = "Pin Debit Payment";
                    frm.Text = "PayNow - Pin Debit";
                    // "PIN PAD" routes the authorize click to processDebit instead of a keyed
                    // authorization.
                    btnfrmChargeAuthorize.Text = "PIN PAD";
                    break;
            }

            // CVV is shown only when the flags ask for it and the charge is not PIN debit.
            txtfrmChargeCVV.Visible = (flg.isCVV) && (!isDebit);
            lblCVV.Visible = (flg.isCVV) && (!isDebit);
            txtfrmChargeAmount.Visible = true;
            lblAmount.Visible = true;
            txtfrmChargeApprovalCode.Visible = false;
            lblApprovalCode.Visible = false;
            grpCardHolder.Visible = true;
            grpPurchaseCard.Visible = false;
            grpTerms.Visible = false;
            // Both helpers read isDebit and curChargeMode, so they must run after setChargeMode
            // has set them.
            setIndustryControls();
            setAVS();
            // When masking is on the number box is hidden and cannot take focus, so focus is left
            // alone.
            if (!flg.isMasking) txtfrmChargeCardNumber.Focus();

        }

        /// <summary>
        /// Resets a consent screen to no initial payment. The amount boxes are hidden, and the
        /// links are shown only while no initial payment is active and the merchant allows one.
        /// </summary>
        private void SetEPDefaults()
        {
            txtfrmChargeApprovalCode.Visible = false;
            lblApprovalCode.Visible = false;
            txtfrmChargeCVV.Visible = false;
            lblCVV.Visible = false;
            txtfrmChargeAmount.Visible = false;
            lblAmount.Visible = false;
            lnkfrmChargePayment.Visible = (!includeInitialPayment && flg.isAllowInitialPayment);
            // Pre-authorization also needs flg.isEPPreAuth on top of the initial-payment
            // permission.
            lnkPreAuth.Visible = (!includeInitialPayment && (flg.isEPPreAuth && flg.isAllowInitialPayment));
            txtACHAmount.Visible = false;
            lblACHAmount.Visible = false;
            lnkfrmACHPayment.Visible = (!includeInitialPayment) && (flg.isAllowInitialPayment);
            // The null checks let hosts leave out any of the consent-type buttons; each is shown
            // only when its switch is On.
            if (btnOneTime != null) btnOneTime.Visible = BONETIME == BTNONETIME.On;
            if (btnAnnual != null) btnAnnual.Visible = BANNUAL == BTNANNUAL.On;
            if (btnRecurring != null) btnRecurring.Visible = BRECURRING == BTNRECURRING.On; 
            if (btnVariable != null) btnVariable.Visible = BVARIABLE == BTNVARIABLE.On; 
            if (txtGardaTroDescr != null) txtGardaTroDescr.ReadOnly = true;
        }

        /// <summary>
        /// Sets the ACH layout for the chosen provider and the SUBMIT caption. InitializeForm
        /// replaces that caption with SAVE in consent modes.
        /// </summary>
        private void SetForACH()
        {
            ut.positionPanel(frmCharge);
            grpBankInfo.Visible = true;
            // The TELEDRAFT provider always gets address fields, whatever flg.isACHAVS says.
            grpAVS.Visible = flg.isACHAVS || (ACHP == ACHPROVIDER.TELEDRAFT);
            // The confirmation box stays hidden until txt_ACHAccountNo_Leave sees more than six
            // characters.
            txtACHAccountNo2.Visible = false;
            lblACHAccountNo2.Visible = false;
            if (ACHP == ACHPROVIDER.ACHNOW)
            {
                //  ACHNow
                grpdl.Visible = false;
                // This layout picks the account type from a combo and shows phones only when
                // flg.isACHPhone is set.
                grpPhones.Visible = flg.isACHPhone;
                lblACHAccountType.Visible = true;
                txtACHAccountType.Visible = true;
                chkACHBusiness.Visible = false;
                chkACHConsumer.Visible = false;
                chkACHChecking.Visible = false;
                chkACHSavings.Visible = false;
            }
            else if (ACHP == ACHPROVIDER.TELEDRAFT)
            {
                //  Teledraft
                grpPhones.Visible = false;
                // The driver's license group always shows under TELEDRAFT, because the second half
                // of this test is true in that branch.
                grpdl.Visible = flg.isACHPhone || (ACHP == ACHPROVIDER.TELEDRAFT);
                lblACHAccountType.Visible = false;
                txtACHAccountType.Visible = false;
                chkACHBusiness.Visible = true;
                chkACHConsumer.Visible = true;
                chkACHChecking.Visible = true;
                chkACHSavings.Visible = true;
                // Defaults to consumer checking. The checkbox handlers then keep each pair
                // exclusive as the user changes it.
                chkACHConsumer.Checked = true;
                chkACHChecking.Checked = true;
            }
            grpTerms.Visible = false;
            lblCardTitle.Text = "ACH Payment";
            frm.Text = "PayNow - ACH";
            btnfrmChargeAuthorize.Text = "SUBMIT";
            txtACHFirstName.Focus();
        }

        /// <summary>
        /// Shows the entry panel and decides which payment panel is visible. In PayNow it also runs
        /// the card or ACH setup; in consent modes tab 0 follows the checkboxes and tab 1 always
        /// shows the card panel.
        /// </summary>
        private void SetPanels()
        {
            frmCharge.Visible = true;
            ut.positionPanel(frmCharge);
            // Runs after gardatrotype is set, so the card/ACH choice appears only in consent
            // modes.
            SetCheckMode();
            if (gardatrotype == 0)
            {
                btnfrmChargeBlankForm.Visible = false;
                frmGardaTro.Visible = false;
                pnlACH.Visible = (PT == PAYMENTTYPE.ACH);
                pnlChargeCard.Visible = (PT == PAYMENTTYPE.CreditCard);
                tcGardaTro.Visible = false;
                if (PT == PAYMENTTYPE.ACH) SetForACH();
                if (PT == PAYMENTTYPE.CreditCard) SetForCreditCard();
            }
            else
            {
                tcGardaTro.Visible = true;
                btnfrmChargeBlankForm.Visible = true;
                if (tcGardaTro.SelectedIndex == 0)
                {
                    frmGardaTro.Visible = false;
                    // On the one-page tab the panels follow the checkboxes, which the check
                    // handlers keep exclusive.
                    pnlACH.Visible =  chkACH.Checked;
                    pnlChargeCard.Visible =  chkCreditCard.Checked;
                }
                else
                {
                    // The second tab always shows the card panel and hides ACH.
                    frmGardaTro.Visible = false;
                    pnlACH.Visible = false;
                    pnlChargeCard.Visible = true;
                }
            }
        }

        /// <summary>
        /// Lays out the terms area for the active consent type, then runs the date handler and, for
        /// recurring types, the payment calculation. is1pg is true in full-page mode or on tab 0;
        /// only then do the initial-payment fields follow includeInitialPayment.
        /// </summary>
        private void SetEPFields(bool isOneTime, bool isAnnual, bool isRecurring, bool isVariable)
        {
            // False when the second-tab rule in InitializeForm gave all four flags false, which
            // hides the whole terms group.
            bool isLimit = (isOneTime || isAnnual || isRecurring || isVariable);
            bool is1pg = (flg.isFullPageEP || (tcGardaTro.SelectedIndex == 0));
            if (chkCreditCard.Checked && is1pg)
            {
                txtfrmChargeCVV.Visible = (includeInitialPayment && flg.isCVV);
                lblCVV.Visible = (includeInitialPayment && flg.isCVV);
                txtfrmChargeAmount.Visible = includeInitialPayment;
                lnkfrmChargePayment.Visible = flg.isAllowInitialPayment;
                lblAmount.Visible = false;
            }
            if (chkACH.Checked && is1pg)
            {
                txtACHAmount.Visible = includeInitialPayment;
                lnkfrmACHPayment.Visible = true;
                lblACHAmount.Visible = false;
            }

            grpTerms.Visible = isLimit;
            lblEndDate.Text = "Good Thru";
            grpEPRecur.Visible = (isRecurring || isVariable);
            grpEPLimit.Visible = (isOneTime || isAnnual);
            // Every layout pass resets the days box to the GARDATRO_DAYS setting, discarding a
            // typed value.
            txtfrmChargeNoDays.Text = dbx.getSettingValue("GARDATRO_DAYS");
            if (grpEPLimit.Visible)
            {
                // With min/max on, From and To are a range. Otherwise only the From box is shown,
                // labeled as the maximum, and the save routines store it as MaxAmount with
                // MinAmount 0.
                if (flg.isMinMax)
                {
                    lblEPfrom.Visible = true;
                    lblEPTo.Visible = true;
                    txtfrmChargeToAmount.Visible = true;
                    txtfrmChargeFromAmount.Visible = true;
                    lblEPAmount.Text = "Amount Range";
                }
                else
                {
                    lblEPfrom.Visible = false;
                    lblEPTo.Visible = false;
                    txtfrmChargeToAmount.Visible = false;
                    txtfrmChargeFromAmount.Visible = true;
                    lblEPAmount.Text = "Max Allowed";
                }
                lblEndDate.Text = "Good Thru";
                grdfrmChargeSchedule.Visible = false;
                txtfrmChargeStartDate.Enabled = true;
                // One time and annual consents allow editing the end date; recurring types compute
                // it from the schedule.
                txtfrmChargeEndDate.Enabled = !frmChargeReadOnly;
                txtfrmChargePhone.Visible = flg.isPhone;
                lblfrmChargePhone.Visible = flg.isPhone;

            }
            if (grpEPRecur.Visible)
            {
                grdfrmChargeSchedule.Visible = ((isRecurring || isVariable));
                grdfrmChargeSchedule.Columns[1].ReadOnly = !isVariable;  //  Make payment amount cell read only if not variable.
                // The To box shows only for fixed recurring, and the payment and last-payment
                // fields likewise.
                txtfrmChargeToAmount.Visible = isRecurring;
                txtfrmChargeTtlAmount.Visible = (isRecurring || isVariable);
                if (isRecurring) lblfrmChargeTtlAmount.Text = "Total Amount";
                else if (isVariable) lblfrmChargeTtlAmount.Text = "Max Amount";
                lblfrmChargePaymentAmount.Visible = isRecurring;
                txtfrmChargePaymentAmount.Visible = isRecurring;
                lblfrmChargeLastPayment.Visible = isRecurring;
                txtfrmChargeLastPayment.Visible = isRecurring;
                ckfrmChargeLastPayment.Visible = isRecurring;
                lblEndDate.Text = "End Date";
                // For recurring types the start date drives the schedule and the end date is
                // derived, so only the start picker is enabled.
                txtfrmChargeStartDate.Enabled = !frmChargeReadOnly;
                txtfrmChargeEndDate.Enabled = false;
                txtfrmChargePhone.Visible = flg.isPhone;
                lblfrmChargePhone.Visible = flg.isPhone;
            }
            // Runs after visibility is set so the derived end date and day count match the new
            // layout.
            txt_frmChargeStartDate_ValueChanged();
            // Recomputes the payment split, which rebuilds the schedule grid from the current
            // boxes.
            if ((isRecurring || isVariable)) txt_frmChargeNoPayments_Leave();

        }

        /// <summary>
        /// Shows the amount and CVV fields and turns both links into "Skip Amount".
        /// includeInitialPayment becomes true only when the merchant allows initial payments.
        /// </summary>
        private void turnOnInitialPayment()
        {
            lnkfrmACHPayment.Text = "Skip Amount";
            txtACHAmount.Visible = true;
            lblACHAmount.Visible = false;
            lnkfrmChargePayment.Text = "Skip Amount";
            lnkPreAuth.Visible = false;
            txtfrmChargeCVV.Visible = flg.isCVV;
            lblCVV.Visible = flg.isCVV;
            txtfrmChargeAmount.Visible = true;
            lblAmount.Visible = false;
            includeInitialPayment = flg.isAllowInitialPayment;
        }

        /// <summary>
        /// Undoes turnOnInitialPayment. The link caption is read from INITIAL_PAYMENT each time,
        /// and a blank setting falls back to "Initial Payment".
        /// </summary>
        private void turnOffInitialPayment()
        {
            string lnkpmt = dbx.getSettingValue("INITIAL_PAYMENT");
            if (lnkpmt.Trim().Equals("")) lnkpmt = "Initial Payment";
            lnkfrmACHPayment.Text = lnkpmt;
            lnkfrmACHPayment.Visible = flg.isAllowInitialPayment;
            txtACHAmount.Visible = false;
            lblACHAmount.Visible = false;
            lnkfrmChargePayment.Text = lnkpmt;
            lnkfrmChargePayment.Visible = flg.isAllowInitialPayment;
            txtfrmChargeCVV.Visible = false;
            lblCVV.Visible = false;
            // Pre-auth is offered again whenever the merchant has isEPPreAuth.
            lnkPreAuth.Visible = flg.isEPPreAuth;
            txtfrmChargeAmount.Visible = false;
            lblAmount.Visible = false;
            includeInitialPayment = false;
        }

        /// <summary>
        /// Zip code shows for full or partial AVS; street, city and state only for full AVS. PIN
        /// debit hides them all.
        /// </summary>
        private void setAVS()
        {
            grpAVS.Visible = (!isDebit) && (flg.isFullAVS || flg.isPartialAVS);
            txtfrmChargeStreetAddress.Visible = (!isDebit) && flg.isFullAVS;
            txtfrmChargeCity.Visible = (!isDebit) && flg.isFullAVS;
            txtfrmChargeZipCode.Visible = (!isDebit) && (flg.isFullAVS || flg.isPartialAVS);
            txtfrmChargeState.Visible = (!isDebit) && flg.isFullAVS;
            lblZipCode.Visible = (!isDebit) && (flg.isFullAVS || flg.isPartialAVS);
            lblState.Visible = (!isDebit) && flg.isFullAVS;
            lblStreetAddress.Visible = (!isDebit) && flg.isFullAVS;
            lblCity.Visible = (!isDebit) && flg.isFullAVS;
        }

        /// <summary>
        /// Shows the industry group and its fields for the merchant type. The group appears only
        /// when REFERENCE_TEXT is non-empty, the charge is not a refund, and it is not PIN debit.
        /// </summary>
        private void setIndustryControls()
        {
            string refl = dbx.getSettingValue("REFERENCE_TEXT");

            if ((!refl.Equals("")) && (!curChargeMode.Equals("R")) && (!isDebit)) grpfrmChargeLodging.Visible = true;
            else grpfrmChargeLodging.Visible = false;
            // The tests run in order, so medical wins over lodging, then restaurant, then retail
            // with clerk/server, then plain retail. If none match, the title keeps its previous
            // text.
            if (flg.isMedical) grpfrmChargeLodging.Text = "Patient Information";
            else if ((flg.isLodging) && (!isDebit)) grpfrmChargeLodging.Text = "Lodging Information";
            else if (flg.isRestaurant) grpfrmChargeLodging.Text = "Server Tip Information";
            else if ((flg.isRetail) && (flg.isClerkServer)) grpfrmChargeLodging.Text = "Clerk/Counter Tip information";
            else if (flg.isRetail) grpfrmChargeLodging.Text = "Customer Information";

            lblfrmChargeServer.Visible = flg.isRestaurant || flg.isClerkServer;
            txtfrmChargeServer.Visible = flg.isRestaurant || flg.isClerkServer;
            lblfrmChargeTip.Visible = flg.isRestaurant || flg.isClerkServer;
            txtfrmChargeTip.Visible = flg.isRestaurant || flg.isClerkServer;
            lblfrmChargeRoom.Visible = flg.isLodging && (!isDebit);
            txtfrmChargeFolio.Visible = flg.isLodging && (!isDebit);
            lblfrmArrivalDate.Visible = flg.isLodging && (!isDebit);
            txtfrmChargeArrivalDate.Visible = flg.isLodging && (!isDebit);
            lblfrmDepartDate.Visible = flg.isLodging && (!isDebit);
            txtfrmChargeDepartDate.Visible = flg.isLodging && (!isDebit);
            lblfrmChargeReason.Visible = flg.isLodging && (!isDebit);
            txtfrmChargeReason.Visible = flg.isLodging && (!isDebit);
            lblfrmChargeSaleCode.Visible = flg.isLodging && (!isDebit);
            txtfrmChargeSaleCode.Visible = flg.isLodging && (!isDebit);
            lblfrmChargeExtra.Visible = flg.isLodging && (!isDebit);
            txtfrmChargeExtras.Visible = flg.isLodging && (!isDebit);

            lblfrmChargeFname.Visible = flg.isMedical || flg.isRetail;
            txtfrmChargePatientFirstName.Visible = flg.isMedical || flg.isRetail;
            lblfrmChargeLname.Visible = flg.isMedical || flg.isRetail;
            txtfrmChargePatientLastName.Visible = flg.isMedical || flg.isRetail;
            lblfrmChargeRefNo.Visible = flg.isMedical || flg.isRetail;
            txtfrmChargeRefNo.Visible = flg.isMedical || flg.isRetail;
            // The reference label shows the REFERENCE_TEXT setting, the same text offered as a
            // search-by choice.
            lblfrmChargeRefNo.Text = refl;
        }
        #endregion



        #region Button Click Events
        /// <summary>
        /// Empties the entry panel and returns the card to keyed state with a fresh swipe reader
        /// and masking off. It runs after approvals, bad swipes and keyed PIN attempts.
        /// </summary>
        public void btn_frmChargeClear_Click()
        {
            ut.ClearForm(frmCharge);
            flg.isMasking = false;
            cs = new CardSwipe();
            isKeyed = true;
            txtfrmChargeCardNumber.Text = "";
            txtfrmChargeCardNumber.Visible = true;
            lblfrmChargeWarning.Visible = false;
            txtfrmChargeAccountMasked.Visible = false;
            // Consent screens also drop any initial payment and restore the link captions.
            if (gardatrotype > 0) turnOffInitialPayment();
            txtfrmChargeCardNumber.Focus();
        }

        public void btn_frmChargeAuthorize_Click()
        {
            // The button caption selects the action, so every caption set in SetForCreditCard,
            // SetForACH and the GardaTro modes must match one of these strings exactly.
            if (btnfrmChargeAuthorize.Text.Equals("AUTHORIZE") || btnfrmChargeAuthorize.Text.Equals("CREDIT"))         // Authorization Buttons
            {
                // Only the debit flag skips the blank-field checks in validateInputs.
                if (!isDebit)
                    if (!validateInputs()) return;
                // Card request and transaction record are built from the same boxes. Both remove
                // "." and "-" from the amount text.
                GenReqAuthCode ac = new GenReqAuthCode();
                Transaction tr = new Transaction();
                ac = updateAuthInfo();
                tr = updateAuthInfo2();
                // Voice authorization opens the call-in dialog instead of sending straight away.
                // The dialog itself calls AuthorizeCharge with mode "V" when the user confirms.
                if (curChargeMode.Equals("V"))
                {
                    string rtn = DisplayVoiceAuthMessage(ac, tr);
                    // Fetches the stored record by merchant, the sequence number AuthorizeCharge
                    // wrote into ac, and the batch number dbx reports.
                    m_transaction = dbx.getTransaction(curMerchRec, ac.getValue( ac.TransactionSeqNumber ) , dbx.getNextBatchNumber().ToString());
                    DisplayAuthorizationResponse(rtn, tr);
                    btn_frmChargeClear_Click();
                    if (CAC == CHGAUTOCLOSE.On) frm.Close();
                }
                else
                {
                    // Sales, refunds and auth-only go straight to the processor. AVS and CVV text
                    // are included and fatal AVS can void.
                    string rtn = AuthorizeCharge(ac, tr, curChargeMode);
                    m_transaction = dbx.getTransaction(curMerchRec, ac.getValue(ac.TransactionSeqNumber) , dbx.getNextBatchNumber().ToString());
                    AuthorizeResponse(rtn, ac, tr,true);
                }
            }
            else if (btnfrmChargeAuthorize.Text.Equals("SAVE"))           // Save GardaTro to database.
            {
                // A card GardaTro with an initial payment charges the card first and then saves the
                // consent, whatever the charge result was.
                if (includeInitialPayment && !chkACH.Checked)
                {
                    // Card consents with an initial payment must pass the normal charge checks
                    // before the charge is sent.
                    if (!validateInputs()) return;
                    GenReqAuthCode ac = new GenReqAuthCode();
                    Transaction tr = new Transaction();
                    ac = updateAuthInfo();
                    tr = updateAuthInfo2();
                    string rtn = AuthorizeCharge(ac, tr, curChargeMode);
                    m_transaction = dbx.getTransaction(curMerchRec, ac.getValue(ac.TransactionSeqNumber), dbx.getNextBatchNumber().ToString());
                    AuthorizeResponse(rtn, ac, tr,true);
                }
                else
                {
                    // Without an initial payment the card amount is forced to "0.00" only so that
                    // validateInputs passes its amount check; card number, type, expiry and names
                    // are still required. ACH skips validation here.
                    if (chkCreditCard.Checked) {
                         txtfrmChargeAmount.Text = "0.00";
                         if (!validateInputs()) return;
                    }
                    else if (chkACH.Checked) {
                         txtACHAmount.Text = "0.00";
                    }
                }
                // gardatrotype chooses the save routine. With 0 nothing is saved and epsaved stays
                // false.
                bool epsaved = false;
                switch (gardatrotype)
                {
                    case 1:
                        epsaved = saveOneTimeSetup();
                        break;

                    case 2:
                        epsaved = saveAnnualSetup();
                        break;

                    case 3:
                        epsaved =  saveRecurringSetup();                       
                        break;
                    case 4:
                        epsaved =  saveVariableSetup();
                        break;

                }
                // Closes only when auto-close is on and the save routine returned true.
                if ((CAC == CHGAUTOCLOSE.On) && (epsaved)) frm.Close();
 

            }
            else if (btnfrmChargeAuthorize.Text.Equals("PIN PAD"))
            {
                // PIN debit needs a swiped card, because updateDebitInfo sends track 2 from the
                // swipe reader. A keyed card is refused and the form cleared.
                if (isKeyed)
                {
                    MessageBox.Show("Debit Cards must be swiped.");
                    btn_frmChargeClear_Click();
                    return;
                }
                // processDebit returns false only when the amount is blank; every other outcome
                // clears the form.
                if (processDebit()) btn_frmChargeClear_Click();
            }
            else if (btnfrmChargeAuthorize.Text.Equals("SUBMIT"))                           // ACH Transaction
            {
                // Builds the ACH request from the ACH panel with today's time as the check date.
                // The merchant ID comes from curMerchSet, so merchant settings must be loaded.
                ACH ac = new ACH();
                ac.FirstName = txtACHFirstName.Text.Trim();
                ac.LastName = txtACHLastName.Text.Trim();
                ac.CheckDate = System.DateTime.Now;
                ac.ABA = txtACHABA.Text.Trim();
                ac.Reference = txtACHReference.Text.Trim();
                ac.AccountNumber = txtACHAccountNumber.Text.Trim();
                ac.CheckNumber = txtACHCheckNo.Text.Trim();
                ac.MerchantTransactionID = curMerchSet.MID;
                ac.flgs = flg;

                if (ACHP == ACHPROVIDER.ACHNOW)
                {
                    if (txtACHAccountType.Visible)
                    {
                        // Indexes 0 to 2 map to consumer checking, consumer savings and business
                        // checking. Any other index leaves the request's default account type.
                        switch (txtACHAccountType.SelectedIndex)
                        {
                            case 0:
                                ac.AccountType = ACH.ACCOUNT_TYPE.Consumer_Checking;
                                break;
                            case 1:
                                ac.AccountType = ACH.ACCOUNT_TYPE.Consumer_Savings;
                                break;
                            case 2:
                                ac.AccountType = ACH.ACCOUNT_TYPE.Business_Checking;
                                break;
                        }
                    }
                }
                else if (ACHP == ACHPROVIDER.TELEDRAFT)
                {
                    // Reads the checkbox pairs in order. With neither business nor consumer, or
                    // neither checking nor savings, checked, no account type is set.
                    if (chkACHChecking.Checked && chkACHBusiness.Checked) ac.AccountType = ACH.ACCOUNT_TYPE.Business_Checking;
                    else if (chkACHChecking.Checked && chkACHConsumer.Checked) ac.AccountType = ACH.ACCOUNT_TYPE.Consumer_Checking;
                    else if (chkACHSavings.Checked && chkACHBusiness.Checked) ac.AccountType = ACH.ACCOUNT_TYPE.Business_Savings;
                    else if (chkACHSavings.Checked && chkACHConsumer.Checked) ac.AccountType = ACH.ACCOUNT_TYPE.Consumer_Savings;
                }
                // An empty or non-numeric amount is refused here; txt_ACHAmount_Leave
                // formats the box to two decimals only when it is valid.
                float achamt;
                if (!float.TryParse(txtACHAmount.Text.Trim(), out achamt))
                {
                    MessageBox.Show("Please enter a valid dollar amount.");
                    return;
                }
                ac.CheckAmount = achamt;

                // Address fields go out for TELEDRAFT or when the merchant collects ACH AVS;
                // otherwise they stay unset.
                if ((ACHP == ACHPROVIDER.TELEDRAFT) || (flg.isACHAVS))
                {
                    ac.Address1 = txtACHStreetAddress1.Text.Trim();
                    ac.Address2 = txtACHStreetAddress2.Text.Trim();
                    ac.City = txtACHCity.Text.Trim();
                    ac.State = txtACHState.Text.Trim();
                    ac.Zip = txtACHZipCode.Text.Trim();
                }

                // Phone and license fields follow the same rule, using flg.isACHPhone.
                if ((ACHP == ACHPROVIDER.TELEDRAFT) || (flg.isACHPhone))
                {
                    ac.HomePhone = txtACHPhoneHome.Text.Trim();
                    ac.HomePhone = txtACHPhone.Text.Trim();
                    ac.WorkPhone = txtACHPhoneWork.Text.Trim();
                    ac.CellPhone = txtACHPhoneCell.Text.Trim();
                    ac.DriversLicense = txtACHDLNumber.Text.Trim();
                    ac.DriversLicenseState = txtACHDLState.Text.Trim();
                }

                string rtn = "No ACH Provider available.";
                Transaction tr = new Transaction();
                // Each sender is initialized with the database and merchant, returns a status
                // string, and exposes the stored transaction in TRN. The receipt uses that
                // transaction's record number.
                if (ACHP == ACHPROVIDER.ACHNOW)
                {
                    VanGuard v = new VanGuard();
                    v.init(dbx, curMerchRec);
                    rtn = v.send(ac);
                    tr = v.TRN;
                    v = null;
                }
                else if (ACHP == ACHPROVIDER.TELEDRAFT)
                {
                    Teledraft t = new Teledraft();
                    t.init(dbx, curMerchRec);
                    rtn = t.send(ac);
                    tr = t.TRN;
                    t = null;
                }

                // Success is the exact word SUCCESS in any case; anything else is shown to the
                // user as the failure text.
                if (rtn.ToUpper().Equals("SUCCESS"))
                {
                    DialogResult result;
                    result = MessageBox.Show("ACH Transaction Posted.\n\nTransaction ID: " + tr.TXN_CODE + "\n\nPrint Receipt?", "Approved", MessageBoxButtons.YesNo);
                    if (result.Equals(DialogResult.Yes))
                    {
                        // ACH receipts are looked up by record number and the clamped location ID,
                        // unlike card receipts, which use sequence and batch.
                        Receipt r = new Receipt(dbx, "ACH", curMerchantLocID, tr.RECNO);
                        r.flgs = flg;
                        bool prt = r.print();
                    }
                    btn_frmChargeClear_Click();
                }
                else
                {
                    MessageBox.Show(rtn);
                }
                tr = null;
            }
        }

        #endregion

        #region Form Validation

        /// <summary>
        /// Checks only that fields are not blank, in this order, and stops at the first failure
        /// with its own message. Formats are checked by the Leave handlers.
        /// </summary>
        private bool validateInputs()
        {
            if (txtfrmChargeCardNumber.Text.Trim().Equals(""))
            {
                MessageBox.Show("Please enter a card number.");
                return false;
            }
            if (txtfrmChargeCardType.Text.Trim().Equals(""))
            {
                MessageBox.Show("Please select a card type.");
                return false;
            }
            if (txtfrmChargeExpDate.Text.Trim().Equals(""))
            {
                MessageBox.Show("Please enter a valid expiration date. (mm/yy)");
                return false;
            }

            if (txtfrmChargeAmount.Text.Trim().Equals(""))
            {
                MessageBox.Show("Please enter a valid dollar amount.");
                return false;
            }
            // Cardholder names are required only while the cardholder group is visible.
            if (grpCardHolder.Visible)
            {
                if ((txtfrmChargeLastName.Text.Trim().Equals("")) || (txtfrmChargeFirstName.Text.Trim().Equals("")))
                {
                    MessageBox.Show("Please enter a first and last name for the card holder.");
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region Authorization

        /// <summary>
        /// Copies the card panel into a processor request. Assigning curMerchRec here reloads
        /// merchant settings through the setter before the merchant number is read.
        /// </summary>
        private GenReqAuthCode updateAuthInfo()
        {

            GenReqAuthCode ac = new GenReqAuthCode();
            curMerchRec = curMerchSet.MERCH_INFO.MERCH_RECNO;
            ac.MerchantNumber = curMerchSet.MERCH_INFO.MERCH_NO;

            ac.AccountNumber = txtfrmChargeCardNumber.Text;
            ac.FirstName = txtfrmChargeFirstName.Text;
            ac.LastName = txtfrmChargeLastName.Text;
            ac.ExpirationDate = txtfrmChargeExpDate.Text;
            ac.CardType = txtfrmChargeCardType.Text;
            // "." and "-" are removed, so "12.50" becomes "1250" and a refund's "-12.50" also
            // becomes "1250". A refund is marked by mode R, not by sign, and the box must already
            // hold two decimals as txt_frmChargeAmount_Leave leaves it, since "12.5" would become
            // "125".
            ac.Amount = txtfrmChargeAmount.Text.Replace(".", "").Replace("-", "");
            ac.PTAVSZip = txtfrmChargeZipCode.Text;
            ac.PTAVSAddress = txtfrmChargeStreetAddress.Text;
            // Level II fields go out only for retail or mail/phone merchants with Level II enabled
            // and the purchase-card group visible, which validateCard shows for purchase cards.
            if ((flg.isRetail || flg.isMoto || flg.isRetailwMoto) && flg.isLevelII && (grpPurchaseCard.Visible))
            {
                // Reference, tax and zip are sent only once a tax choice is made; otherwise they
                // are sent empty.
                if (rbtfrmChargeTaxIncluded.Checked || rbtfrmChargeTaxNotIncluded.Checked || rbtfrmChargeNonTaxable.Checked)
                {
                    ac.CustReferenceNo = txtfrmChargeReferenceNo.Text;
                    ac.SalesTaxAmount = txtfrmChargeSalesTax.Text;
                    ac.ShipZipCode = txtfrmChargeZipCode.Text;
                }
                else
                {
                    ac.CustReferenceNo = "";
                    ac.SalesTaxAmount = "";
                    ac.ShipZipCode = "";
                }
                ac.LocalTaxFlagID = "";
                if (rbtfrmChargeTaxIncluded.Checked) ac.LocalTaxFlagID = "1";
                if (rbtfrmChargeTaxNotIncluded.Checked) ac.LocalTaxFlagID = "0";
                if (rbtfrmChargeNonTaxable.Checked) ac.LocalTaxFlagID = "2";
            }
            else
            {
                ac.LocalTaxFlagID = "";
                ac.CustReferenceNo = "";
                ac.SalesTaxAmount = "";
                ac.ShipZipCode = "";
            }
            // CVV is sent only when its box is visible; otherwise the request keeps its default.
            if (txtfrmChargeCVV.Visible) ac.CVV2 = txtfrmChargeCVV.Text;
            // Track data from the last swipe. After a clear the reader is new, so keyed cards send
            // whatever a fresh CardSwipe holds.
            ac.Track1 = cs.Track1;
            ac.Track2 = cs.Track2;
            ac.PTSCVDPI = "";




            // Lodging merchants send stay dates parsed by ut.getDate, the fixed sale and reason
            // codes, extras and folio.
            if (flg.isLodging)
            {
                ac.ArrivalDate = ut.getDate(txtfrmChargeArrivalDate.Text);
                ac.DepartureDate = ut.getDate(txtfrmChargeDepartDate.Text);
                ac.SaleCode = restaurantSaleCode.ToString("0");
                ac.ExtraChargesReasonCode = restaurantReasonCode.ToString("0");
                ac.ExtraChargesAmount = txtfrmChargeExtras.Text.Trim();
                ac.UserMemo = txtfrmChargeFolio.Text.Trim();
            }

            if (flg.isRestaurant)
            {
                ac.ServerClerkNo = txtfrmChargeServer.Text;
                ac.TipAmount = txtfrmChargeTip.Text.Trim();
            }
            return ac;

        }

        /// <summary>
        /// Builds the stored transaction from the same boxes. The amount is stripped of "." and "-"
        /// just as in updateAuthInfo, so DisplayVoiceAuthMessage divides it by 100 to get dollars.
        /// </summary>
        private Transaction updateAuthInfo2()
        {
            Transaction tr = new Transaction();
            tr.SETTLE_DETAILS.AMOUNT = txtfrmChargeAmount.Text.Replace(".", "").Replace("-","");
            tr.ACCT_FIRST_NAME = txtfrmChargeFirstName.Text;
            tr.ACCT_LAST_NAME = txtfrmChargeLastName.Text;
            tr.ACCT_NO = txtfrmChargeCardNumber.Text;
            tr.EXP_DATE = txtfrmChargeExpDate.Text;
            tr.CARD_TYPE = txtfrmChargeCardType.Text;
            // Customer names come from the patient boxes, which txt_frmChargeLastName_Validating
            // fills from the cardholder name when they are empty.
            tr.CUST_LAST_NAME = txtfrmChargePatientLastName.Text.Trim();
            tr.CUST_FIRST_NAME = txtfrmChargePatientFirstName.Text.Trim();
            tr.ADDRESS = txtfrmChargeStreetAddress.Text.Trim();
            tr.ZIP = txtfrmChargeZipCode.Text.Trim();
            tr.CARD_TYPE = txtfrmChargeCardType.Text.Trim();
            tr.PHONE = txtfrmChargePhone.Text.Trim();
            tr.EMAIL = txtfrmChargeEmail.Text.Trim();
            tr.SERVER = txtfrmChargeServer.Text.Trim();
            tr.TIP = txtfrmChargeTip.Text.Trim();
            tr.REF_ID = txtfrmChargeRefNo.Text.Trim();
            tr.MERCH_REC = curMerchRec;
 
            return tr;
        }

        /// <summary>
        /// Draws a fresh batch and sequence number, stamps the sequence into ac, sends, and copies
        /// the AVS, CVV and approval results into fields that AuthorizeResponse and the void step
        /// read. It returns the processor's response text.
        /// </summary>
        private string AuthorizeCharge(GenReqAuthCode ac, Transaction tr, string mode)
        {
            Authorize a = new Authorize();
            a.init(dbx, curMerchRec);
            a.Mode = mode;
            a.Usr = User;

            int batchno = dbx.getNextBatchNumber();
            curBatchNo = batchno;
            int seqno = dbx.getNextSeqNumber(batchno);
            curSeqNo = seqno;
            // Formatted to at least three digits: 7 becomes "007" and 1234 stays "1234".
            ac.TransactionSeqNumber = seqno.ToString("000");
            string setchk = a.set(ac);
            // The batch number drawn above is passed with the transaction, so the stored record
            // and the void lookup use the same batch.
            string rtn = a.send(batchno, tr);
            curAVSResponse = a.AVS_Response;
            curCVVResponse = a.CVV_Response;
            curApprovalCode = a.Approval_Code;
            a.dispose();
            a = null;
            ac = null;
            return rtn;
        }

        /// <summary>
        /// Fills card fields from a finished swipe. A numeric account of up to 16 characters is
        /// accepted; an empty account resets quietly; anything else asks for another swipe. Each
        /// rejection also clears the form.
        /// </summary>
        private void setSwipedFields()
        {

            if (cs.AccountNo.Length <= 16)
            {
                if (ut.isNumeric(cs.AccountNo))
                {
                    txtfrmChargeCardNumber.Text = cs.AccountNo.Trim().Replace(" ", "");
                    // Expiry is assembled as month, "/", year from the swipe parts, the same mm/yy
                    // form the expiry box expects.
                    txtfrmChargeExpDate.Text = cs.ExpirationMonth + "/" + cs.ExpirationYear;
                    txtfrmChargeFirstName.Text = cs.FirstName;
                    txtfrmChargeLastName.Text = cs.LastName;

                    Verify v = new Verify(dbx);
                    // The card type comes from the number with spaces removed.
                    txtfrmChargeCardType.Text = v.CardNumberL2(txtfrmChargeCardNumber.Text.Replace(" ", "").Trim());
                    int dnbr = v.ExpirationDate(txtfrmChargeExpDate.Text);
                }
                else // maybe track1
                {
                    if (cs.AccountNo.Trim().Equals(""))
                    {
                        cs.reset();
                        btn_frmChargeClear_Click();
                    }
                    else
                    {
                        MessageBox.Show("Card was improperly swiped. Please swipe again");
                        cs.reset();
                        btn_frmChargeClear_Click();
                    }
                }
            }
            else
            {
                MessageBox.Show("Card was improperly swiped. Please swipe again");
                btn_frmChargeClear_Click();
            }
        }

        /// <summary>
        /// Shows the voice-auth result and offers a receipt looked up by the sequence and batch in
        /// tr. It clears and may close only when no initial payment is in progress.
        /// </summary>
        private void DisplayAuthorizationResponse(string rtn, Transaction tr)
        {
            DialogResult result;
            // A voice authorization is not sent to the processor; only one that could not be
            // stored comes back as an error.
            if (rtn.StartsWith("Error"))
            {
                MessageBox.Show(rtn, "Disapproved!");
                return;
            }
            result = MessageBox.Show(rtn + "\n\nPrint Receipt?", "Approved", MessageBoxButtons.YesNo);			//...printout?
            if (result.Equals(DialogResult.Yes))
            {
                // Sequence and batch are converted with Convert.ToInt32, so they must hold numeric
                // text by now.
                Receipt r = new Receipt(dbx, curLocID, System.Convert.ToInt32(tr.SETTLE_DETAILS.SEQ_NO), System.Convert.ToInt32(tr.SETTLE_DETAILS.BATCH_NO));
                bool prt = r.print();
            }
            if (!includeInitialPayment)
            {
                btn_frmChargeClear_Click();
                if (CAC == CHGAUTOCLOSE.On) frm.Close();
            }
        }

        /// <summary>
        /// Used for PIN debit responses. "DEBIT" with any "APPROV" in the text counts as approved.
        /// Otherwise the error code is explained as for a card decline, and the form is left for
        /// the caller to clear.
        /// </summary>
        private void AuthorizeResponse(string typ, string rtn, Transaction tr)
        {
            DialogResult result;
            if ((typ.Equals("DEBIT")) && (rtn.ToUpper().IndexOf("APPROV") >= 0))
            {
                rtn = "Debit Approved";
                result = MessageBox.Show(rtn + "\n\nPrint Receipt?", "Approved", MessageBoxButtons.YesNo);			//...printout?
                if (result.Equals(DialogResult.Yes))
                {
                    Receipt r = new Receipt(dbx, curLocID, System.Convert.ToInt32(tr.SETTLE_DETAILS.SEQ_NO), System.Convert.ToInt32(tr.SETTLE_DETAILS.BATCH_NO));
                    bool prt = r.print();
                }
            }
            else
            {
                int epos = rtn.IndexOf("Code:");
                // The error code is read as the three characters starting six past "Code:", so a
                // response formatted like "Code: 123" gives "123"; without a full code after
                // "Code:" the error code is left empty.
                string errorcode = (epos >= 0 && rtn.Length >= epos + 9) ? rtn.Substring(epos + 6, 3) : "";
                ErrorCode ecode = new ErrorCode(errorcode, dbx);
                result = MessageBox.Show(rtn + "\n\nExplain?", "Disapproved!", MessageBoxButtons.YesNo);
                if (result.Equals(DialogResult.Yes))
                    MessageBox.Show(ecode.Explanation, "Error Code " + errorcode, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtfrmChargeCardNumber.Focus();
            }
        }

        /// <summary>
        /// Sends an e-mail receipt only when the merchant has e-mail on and the address has "@"
        /// after its first character, since IndexOf must be above 0. It returns the text to append
        /// to the approval message.
        /// </summary>
        private string SendEmailReceipt( Transaction tr )
        {
            string emailoutput = "";
            if (flg.isEmail)
            {
                if (tr.EMAIL.IndexOf("@") > 0)
                {
                    Receipt r = new Receipt(dbx, curMerchantLocID, Convert.ToInt32(tr.SETTLE_DETAILS.SEQ_NO), Convert.ToInt32(tr.SETTLE_DETAILS.BATCH_NO));
                    string sendrpt = r.sendEmail(tr.EMAIL);
                    emailoutput += "\nEmail Receipt sent";
                }
            }
            return emailoutput;
        }

        /// <summary>
        /// Handles a card response. Approval is any "APPROV" or "REFUND" in the upper-cased text.
        /// includeAVS adds AVS and CVV lines and allows the fatal AVS void. A decline flagged
        /// CallForAuth switches to the voice dialog; other declines offer an explanation.
        /// </summary>
        private void AuthorizeResponse(string rtn, GenReqAuthCode ac, Transaction tr, bool includeAVS)
        {
            DialogResult result;
            if ((rtn.ToUpper().IndexOf("APPROV") >= 0) || (rtn.ToUpper().IndexOf("REFUND") >= 0))
            {
                if (includeAVS)
                {
                    // AVS and CVV lines are added only for sale or auth-only, and only when the
                    // card was keyed; the show flags are computed with isKeyed.
                    if (showAVS && ((curChargeMode.Equals("S")) || (curChargeMode.Equals("A")))) rtn = rtn + "\nAVS Response: " + avsMsg(curAVSResponse);
                    if (showCVV && ((curChargeMode.Equals("S")) || (curChargeMode.Equals("A")))) rtn = rtn + "\nCVV Response: " + cvvMsg(curCVVResponse);
                    // With fatal AVS on, a sale or auth-only approval with an "N" AVS result is
                    // voided right after approval; an auth-only row, stored under the batch
                    // AUTHONLY, is found by its record number.
                    if (fatalAVS && (curAVSResponse.Equals("N")) && ((curChargeMode.Equals("S")) || (curChargeMode.Equals("A"))))
                    {
                        string voidres = tr.STATUS.Equals("AUTHONLY") ? dbx.voidTransaction(tr.RECNO) : dbx.voidTransaction(curSeqNo, curBatchNo, curApprovalCode, false);
                        rtn += "\nTransaction voided";
                    }
                }
                // Auth-only gets a plain notice with no e-mail or receipt. Every other mode offers
                // both.
                if (!curChargeMode.Equals("A"))
                {
                    rtn += SendEmailReceipt(tr);
                    result = MessageBox.Show(rtn + "\n\nPrint Receipt?", "Approved", MessageBoxButtons.YesNo);			//...printout?
                    if (result.Equals(DialogResult.Yes))
                    {
                        Receipt r = new Receipt(dbx, curLocID, System.Convert.ToInt32(tr.SETTLE_DETAILS.SEQ_NO), System.Convert.ToInt32(tr.SETTLE_DETAILS.BATCH_NO));
                        bool prt = r.print();
                    }

                }
                else
                {
                    MessageBox.Show(rtn, "Approved");
                }
                // While an initial payment is part of an GardaTro save, the form is kept so the
                // consent can still be saved from the same fields.
                if (!includeInitialPayment)
                {
                    btn_frmChargeClear_Click();
                    if (CAC == CHGAUTOCLOSE.On) frm.Close();
                }
            }
            else
            {
                int epos = rtn.IndexOf("Code:");
                // Same code extraction as the debit overload: three characters starting six past
                // "Code:", or empty when the text is too short.
                string errorcode = (epos >= 0 && rtn.Length >= epos + 9) ? rtn.Substring(epos + 6, 3) : "";
                ErrorCode ecode = new ErrorCode(errorcode, dbx);
                // When the error code calls for authorization, the voice dialog takes over and its
                // result is shown as an approval or an error.
                if (ecode.CallForAuth)
                {
                    rtn = DisplayVoiceAuthMessage(ac, tr);
                    DisplayAuthorizationResponse(rtn,tr);
                }
                else
                {
                    result = MessageBox.Show(rtn + "\n\nExplain?", "Disapproved!", MessageBoxButtons.YesNo);
                    if (result.Equals(DialogResult.Yes))
                        MessageBox.Show(ecode.Explanation, "Error Code " + errorcode, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtfrmChargeCardNumber.Focus();
                }
            }


        }
        /// <summary>
        /// Response handler for the one-dollar pre-authorization. It shows the approval with AVS
        /// and CVV text but never voids, prints or clears. A call-for-auth decline opens the voice
        /// dialog and ignores its result.
        /// </summary>
        private void PreAuthResponse(string rtn, GenReqAuthCode ac, Transaction tr )
        {
            if ((rtn.ToUpper().IndexOf("APPROV") >= 0) || (rtn.ToUpper().IndexOf("REFUND") >= 0))
            {
                if (showAVS && ((curChargeMode.Equals("S")) || (curChargeMode.Equals("A")))) rtn = rtn + "\nAVS Response: " + avsMsg(curAVSResponse);
                if (showCVV && ((curChargeMode.Equals("S")) || (curChargeMode.Equals("A")))) rtn = rtn + "\nCVV Response: " + cvvMsg(curCVVResponse);
                MessageBox.Show(rtn);
            }
            else
            {
                int epos = rtn.IndexOf("Code:");
                string errorcode = (epos >= 0 && rtn.Length >= epos + 9) ? rtn.Substring(epos + 6, 3) : "";
                ErrorCode ecode = new ErrorCode(errorcode, dbx);
                if (ecode.CallForAuth)
                {
                    DisplayVoiceAuthMessage(ac, tr);
                }
                else
                {
                    DialogResult result;
                    result = MessageBox.Show(rtn + "\n\nExplain?", "Disapproved!", MessageBoxButtons.YesNo);
                    if (result.Equals(DialogResult.Yes))
                        MessageBox.Show(ecode.Explanation, "Error Code " + errorcode, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        /// <summary>
        /// Maps a one-letter AVS code to text. Codes not listed, including an empty string, give
        /// "Unknown AVS Code". W and T share a message, as do A and B.
        /// </summary>
        private string avsMsg(string avs)
        {
            string ret = "Unknown AVS Code";
            switch (avs)
            {
                case "Y":
                    ret = "Address and zipcode match";
                    break;
                case "N":
                    ret = "Neither address nor zipcode match.";
                    break;
                case "A":
                    ret = "Address matches, zipcode does not.";
                    break;
                case "R":
                    ret = "Authorization system unavailable.";
                    break;
                case "U":
                    ret = "AVS info not provided.";
                    break;
                case "Z":
                    ret = "Zipcode matches, address does not.";
                    break;
                case "W":
                    ret = "9 digit zip match, address does not.";
                    break;
                case "T":
                    ret = "9 digit zip match, address does not.";
                    break;
                case "B":
                    ret = "Address matches, zipcode does not.";
                    break;
                case "X":
                    ret = "9 digit zipcode match and address.";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Maps a CVV result. An empty string means none was sent; a null input matches no case in
        /// a C# string switch and leaves "Unknown CVV Code".
        /// </summary>
        private string cvvMsg(string cvv)
        {
            string ret = "Unknown CVV Code";
            switch (cvv)
            {
                case "":
                    ret = "No CVV provided.";
                    break;
                case "M":
                    ret = "Matches.";
                    break;
                case "Y":
                    ret = "Matches.";
                    break;
                case "N":
                    ret = "Does not match.";
                    break;
                case "P":
                    ret = "Not processed.";
                    break;
                case "S":
                    ret = "Should have been present.";
                    break;
                case "U":
                    ret = "Issuer unable to process request.";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Runs once the number has at least two characters. It writes Verify's result into the
        /// card type box even when it is the error code "XX" or "NO". Purchase cards at retail or
        /// mail/phone merchants swap the industry group for the Level II group.
        /// </summary>
        private void validateCard()
        {
            if (txtfrmChargeCardNumber.Text.Trim().Length > 1)
            {
                Verify v = new Verify(dbx);
                string crdtype = v.CardNumberL2(txtfrmChargeCardNumber.Text);
                if (crdtype.Equals("XX")) MessageBox.Show("Card number contains other than numeric numbers.");
                else if (crdtype.Equals("NO")) MessageBox.Show("Card number is invalid.  Either not valid number or not allowed card type.");
                // Storing "XX" or "NO" makes txt_frmChargeCardType_Enter skip its CVV setup and
                // lets validateInputs pass the type check, since the box is not blank.
                txtfrmChargeCardType.Text = crdtype;

                if (v.Level2 && ((flg.isRetail) || (flg.isMoto) || (flg.isRetailwMoto)))
                {
                    grpPurchaseCard.Visible = flg.isLevelII;
                    lblCardTitle.Text = "Purchase Card";
                    grpfrmChargeLodging.Visible = false;
                }
                else
                {
                    grpPurchaseCard.Visible = false;
                    setIndustryControls();
                }
                v = null;
            }

        }

        #endregion

        #region Text and Control Triggered Events
        /// <summary>
        /// Copies cardholder names into the patient or customer name boxes only where those are
        /// empty, so typed customer names are kept.
        /// </summary>
        public void txt_frmChargeLastName_Validating()
        {
            if (txtfrmChargePatientLastName.Text.Trim().Equals("")) txtfrmChargePatientLastName.Text = txtfrmChargeLastName.Text;
            if (txtfrmChargePatientFirstName.Text.Trim().Equals("")) txtfrmChargePatientFirstName.Text = txtfrmChargeFirstName.Text;
        }

        /// <summary>
        /// Copies only when the change did not come from the user typing in the box, for example
        /// when a swipe fills it.
        /// </summary>
        public void txt_frmChargeLastName_TextChanged()
        {
            if (!txtfrmChargeLastName.Focused) txt_frmChargeLastName_Validating();
        }

        /// <summary>
        /// Reformats a valid ACH amount to two decimals, so "12.5" becomes "12.50". An invalid one
        /// only shows a message and keeps the text, which SUBMIT rejects later.
        /// </summary>
        public void txt_ACHAmount_Leave()
        {
            if (txtACHAmount.Text.Trim().Length > 0)
            {
                Verify v = new Verify(dbx);
                if (!v.Amount(txtACHAmount.Text))
                    MessageBox.Show("Amount is not a valid currency value. Retype in format XXX.XX");
                else
                {
                    float d = Convert.ToSingle(txtACHAmount.Text);
                    txtACHAmount.Text = d.ToString("f2");
                }
                v = null;
            }
        }

        /// <summary>
        /// Checks the card amount against MAX_CHARGE_LIMIT on every leave. Over the limit,
        /// isLimitCredit blocks the amount and otherwise the user may confirm. Under the limit the
        /// sign is forced: negative for refunds, positive otherwise, so "25" in refund mode becomes
        /// "-25.00".
        /// </summary>
        public void txt_frmChargeAmount_Leave()
        {
            if (txtfrmChargeAmount.Text.Trim().Length > 0)
            {
                Verify v = new Verify(dbx);
                if (!v.Amount(txtfrmChargeAmount.Text))
                    MessageBox.Show("Amount is not a valid currency value. Retype in format XXX.XX");
                else
                {
                    try
                    {
                        float f = Convert.ToSingle(txtfrmChargeAmount.Text.Trim());
                        // Read and parsed each time. An empty or non-numeric setting throws inside
                        // the try and shows the numeric-value message below.
                        float max = Convert.ToSingle(dbx.getSettingValue("MAX_CHARGE_LIMIT"));
                        if (f > max)
                        {
                            if (flg.isLimitCredit)
                            {
                                MessageBox.Show("The amount exceeds the maximum charge limit of $" + max.ToString() + ". Enter a smaller amount");
                                txtfrmChargeAmount.Text = "";
                                txtfrmChargeAmount.Focus();
                            }
                            else
                            {
                                DialogResult rt = MessageBox.Show("The amount exceeds the maximum charge limit of $" + max.ToString() + ". Proceed anyway?", "Amount Limit Exceeded", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                if (rt.Equals(DialogResult.No))
                                {
                                    txtfrmChargeAmount.Text = "";
                                    txtfrmChargeAmount.Focus();
                                }
                                else
                                {
                                    // An accepted over-limit amount is formatted but keeps its
                                    // sign as typed; only amounts within the limit get the forced
                                    // sign.
                                    txtfrmChargeAmount.Text = f.ToString("f2");
                                }
                            }
                        }
                        else
                        {
                            if (curChargeMode.Equals("R"))
                            {
                                if (f > 0) f *= -1;
                            }
                            else
                            {
                                if (f < 0) f *= -1;
                            }
                            txtfrmChargeAmount.Text = f.ToString("f2");
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Please enter a valid numeric value for the amount.(xxx.xx)");
                    }
                }
                v = null;
            }
        }

        /// <summary>
        /// A finished swipe fills the fields, validates the card, resets the reader, moves focus to
        /// the next useful box and marks the card as swiped. A keyed number is only validated. The
        /// AVS and CVV flags are then recomputed, and a used pin pad is cleared for the next card.
        /// </summary>
        public void txt_frmChargeCardNumber_Leave()
        {
            if (cs.Done)
            {
                // Saved before setSwipedFields rewrites the box, so the debit request can send the
                // number as captured here.
                curCardNumber = txtfrmChargeCardNumber.Text.Trim();
                setSwipedFields();
                validateCard();
                cs.reset();
                if (txtfrmChargeAmount.Visible) txtfrmChargeAmount.Focus();
                else txtfrmChargePatientFirstName.Focus();
                isKeyed = false;
            }
            else
            {
                validateCard();
            }
            showAVS = ((flg.isFullAVS || flg.isPartialAVS) && flg.isAVSDispl && isKeyed);
            showCVV = (flg.isCVV && flg.isCVVDispl && isKeyed);
            fatalAVS = ((flg.isFullAVS || flg.isPartialAVS) && flg.isAVSFatal && isKeyed);
            resetPinPad();

        }

        /// <summary>
        /// Feeds each key to the swipe reader. When readCard returns true the box's limit is raised
        /// to 500 so the full track text fits.
        /// </summary>
        public void txt_frmChargeCardNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (cs.readCard(Convert.ToString(e.KeyChar), sender)) txtfrmChargeCardNumber.MaxLength = 500;
        }

        /// <summary>
        /// Keeps the masked copy in step: up to 16 characters go through ut.Mask, and longer swipe
        /// text shows as sixteen X characters. When a TextBox raised the change and the swipe has
        /// finished, it does the same fill as the Leave handler.
        /// </summary>
        public void txt_frmChargeCardNumber_TextChanged(object sender)
        {
            if (txtfrmChargeCardNumber.Text.Length < 17) txtfrmChargeAccountMasked.Text = ut.Mask(txtfrmChargeCardNumber.Text);
            else txtfrmChargeAccountMasked.Text = "XXXXXXXXXXXXXXXX";
            // The test is on the sender's type name, so the masked box forwards here too and a
            // finished swipe is handled whichever box raised the change.
            if (sender.GetType().ToString().ToUpper().Contains("TEXTBOX"))
            {
                TextBox t = new TextBox();
                t.Equals(sender);
                if (cs.Done)
                {
                    setSwipedFields();
                    validateCard();
                    cs.reset();
                    if (txtfrmChargeAmount.Visible) txtfrmChargeAmount.Focus();
                    else txtfrmChargePatientFirstName.Focus();
                    isKeyed = false;

                }
                showAVS = ((flg.isFullAVS || flg.isPartialAVS) && flg.isAVSDispl && isKeyed);
                showCVV = (flg.isCVV && flg.isCVVDispl && isKeyed);
                fatalAVS = ((flg.isFullAVS || flg.isPartialAVS) && flg.isAVSFatal && isKeyed);
            }
        }

        /// <summary>
        /// Skips a blank box and rejects anything shorter than four characters. Otherwise it strips
        /// "/" and doubled single quotes and asks Verify for a result code. Code 0 rewrites the
        /// first four characters as mm/yy, and 1, 2 or -1 show a message and keep focus here.
        /// </summary>
        public void txt_frmChargeExpDate_Leave()
        {
            if (txtfrmChargeExpDate.Text.Trim().Equals("")) return;
            if (txtfrmChargeExpDate.Text.Trim().Length < 4)
            {
                MessageBox.Show("Invalid expiration date. (mm/yy)");
                txtfrmChargeExpDate.Focus();
            }
            else
            {
                Verify v = new Verify(dbx);
                string val = txtfrmChargeExpDate.Text.Replace("/", "");
                val = val.Replace("''", "");
                int exp = v.ExpirationDate(val);
                switch (exp)
                {
                    case 1:
                        MessageBox.Show("Invalid month. Must be between 1 to 12");
                        break;
                    case 2:
                        MessageBox.Show("Month or year are not an integer value.  Re-enter 'mm/yy'");
                        break;
                    case -1:
                        MessageBox.Show("Expiration date has expired.");
                        break;
                }
                if (exp == 0) txtfrmChargeExpDate.Text = val.Substring(0, 2) + "/" + val.Substring(2, 2);
                else txtfrmChargeExpDate.Focus();
                v = null;
            }
        }

        /// <summary>
        /// Builds the call-in text from card-type settings and merchant voice IDs, shows the voice
        /// dialog, and on OK sends a voice authorization with the approval code the user typed. It
        /// returns the processor text plus any e-mail note, "Cancelled" on Cancel, and an empty
        /// string for any other dialog result.
        /// </summary>
        private string DisplayVoiceAuthMessage(GenReqAuthCode ac, Transaction tr)
        {
            dlgVoiceAuth f = new dlgVoiceAuth(dbx);
            string rtn = "";
            // The transaction amount holds cents with no point, so "1250" gives 12.50.
            double amt = Convert.ToDouble(tr.SETTLE_DETAILS.AMOUNT) / 100;
            if (tr.CARD_TYPE.Equals("VI")) rtn = rtn + "Auth Phone No: " + dbx.getSettingValue("VI_AUTH_NUMBER") + "\n\n";
            else if (tr.CARD_TYPE.Equals("MC")) rtn = rtn + "Auth Phone No: " + dbx.getSettingValue("MC_AUTH_NUMBER") + "\n\n";
            else if (tr.CARD_TYPE.Equals("AE")) rtn = rtn + "Auth Phone No: " + dbx.getSettingValue("AX_AUTH_NUMBER") + "\n\n";
            else if (tr.CARD_TYPE.Equals("DC") || tr.CARD_TYPE.Equals("CB")) rtn = rtn + "Auth Phone No: " + dbx.getSettingValue("CB_AUTH_NUMBER") + "\n\n";
            else if (tr.CARD_TYPE.Equals("DS")) rtn = rtn + "Auth Phone No: " + dbx.getSettingValue("DS_AUTH_NUMBER") + "\n\n";
            rtn = rtn + "Bank No:  " + curMerchSet.BANK_ID + "\n\n";
            if (tr.CARD_TYPE.Equals("VI")) rtn = rtn + "Voice Merch ID: " + curMerchSet.VCEMIDVIMC + "\n\n";
            else if (tr.CARD_TYPE.Equals("MC")) rtn = rtn + "Voice Merch ID: " + curMerchSet.VCEMIDVIMC + "\n\n";
            else if (tr.CARD_TYPE.Equals("AE")) rtn = rtn + "Voice Merch ID: " + curMerchSet.VCEMIDAE + "\n\n";
            else if (tr.CARD_TYPE.Equals("DC") || tr.CARD_TYPE.Equals("CB")) rtn = rtn + "Voice Merch ID: " + curMerchSet.VCEMIDVIMC + "\n\n";
            else if (tr.CARD_TYPE.Equals("DS")) rtn = rtn + "Voice Merch ID: " + curMerchSet.VCEMIDDS + "\n\n";
            // Groups the number in fours for reading aloud: "1234567890123456" becomes "1234 5678
            // 9012 3456". A number of 12 characters or fewer ends with whatever follows the eighth
            // character.
            rtn = rtn + "Card Number:  " + tr.ACCT_NO.Substring(0, 4) + " " + tr.ACCT_NO.Substring(4, 4);
            if (tr.ACCT_NO.Length >= 12)
            {
                rtn = rtn + " " + tr.ACCT_NO.Substring(8, 4);
                if (tr.ACCT_NO.Length > 12) rtn = rtn + " " + tr.ACCT_NO.Substring(12) + "\n\n";
            }
            else rtn = rtn + " " + tr.ACCT_NO.Substring(8);
            rtn = rtn + "Card Exp Date:  " + tr.EXP_DATE + "  Card Type:  " + tr.CARD_TYPE + "\n\n";
            rtn = rtn + "Charge Amount: " + amt.ToString("f2") + "\n\n";
            rtn = rtn + "Card Holder: " + tr.ACCT_FIRST_NAME + " " + tr.ACCT_LAST_NAME + "\n\n";
            f.msg = rtn;
            f.hdr = "Voice Auth Charge";

            DialogResult result;
            result = f.ShowDialog();

            string voicersp = "";

            switch (result)
            {
                case DialogResult.OK:
                    // The amount is re-derived from the cents value, so "1250" becomes 12.50 and
                    // then "1250" again before sending.
                    ac.Amount = amt.ToString("f2").Replace(".", "");
                    ac.VoiceAuthorization = f.approval.Trim();
                    voicersp = AuthorizeCharge(ac, tr, "V");
                    // Keeps the voice transaction and copies its authorization code into TXN_CODE
                    // so later receipts use the code given by phone.
                    m_transaction = tr;
                    m_transaction.TXN_CODE = m_transaction.TXN_AUTH;
                    voicersp += SendEmailReceipt(tr);
                    f.Close();
                    break;
                case DialogResult.Cancel:
                    voicersp = "Cancelled";
                    f.Close();
                    break;
            }
            return voicersp;
        }

        /// <summary>
        /// Lets the host prefill fields by label. "Card Number" also turns masking on. "Amount" is
        /// normalized as though the user left the box. Schedule fields recompute the split the same
        /// way their Leave handlers do. Dates are set only when ut.isDate accepts them, and unknown
        /// labels are ignored.
        /// </summary>
        public void setField(string fld, string val)
        {
            switch (fld.ToString())
            {
                case "Card Number":
                    flg.isMasking = true;
                    txtfrmChargeCardNumber.Visible = false;
                    txtfrmChargeAccountMasked.Visible = true;
                    txtfrmChargeCardNumber.Text = val.ToString().Trim();
                    break;
                case "Card Type":
                    txtfrmChargeCardType.Text = val.ToString().Trim();
                    break;
                case "Expiration Date":
                    txtfrmChargeExpDate.Text = val.ToString().Trim();
                    break;
                case "Amount":
                    txtfrmChargeAmount.Text = val.ToString().Trim();
                    txt_frmChargeAmount_Leave();
                    break;
                case "CVV/CVD":
                    txtfrmChargeCVV.Text = val.ToString().Trim();
                    break;
                case "First Name":
                    txtfrmChargeFirstName.Text = val.ToString().Trim();
                    break;
                case "Last Name":
                    txtfrmChargeLastName.Text = val.ToString().Trim();
                    break;
                case "Zip Code":
                    txtfrmChargeZipCode.Text = val.ToString().Trim();
                    break;
                case "Street Address":
                    txtfrmChargeStreetAddress.Text = val.ToString().Trim();
                    break;
                case "City":
                    txtfrmChargeCity.Text = val.ToString().Trim();
                    break;
                case "State":
                    txtfrmChargeState.Text = val.ToString().Trim();
                    break;
                case "Patient First Name":
                    txtfrmChargePatientFirstName.Text = val.ToString().Trim();
                    break;
                case "Patient Last Name":
                    txtfrmChargePatientLastName.Text = val.ToString().Trim();
                    break;
                case "Reference No":
                    txtfrmChargeRefNo.Text = val.ToString().Trim();
                    break;
                case "Total Amount":
                    txtfrmChargeTtlAmount.Text = val.ToString().Trim();
                    // Mode 1 here, and mode 2 for "Payment Amount", pass the same argument the
                    // matching Leave handlers use.
                    CalcPayment(1);
                    break;
                case "No Payments":
                    txtfrmChargeNoPayments.Text = val.ToString().Trim();
                    CalcPayment(1);
                    break;
                case "Period":
                    txtfrmChargePeriod.Text = val.ToString().Trim();
                    CalcPayment(1);
                    break;
                case "Payment Amount":
                    txtfrmChargePaymentAmount.Text = val.ToString().Trim();
                    CalcPayment(2);
                    break;
                case "Last Payment":
                    txtfrmChargeLastPayment.Text = val.ToString().Trim();
                    CalcPayment(1);
                    break;
                case "Adjust Last Payment":
                    if (val.ToString().ToUpper().Trim().Equals("TRUE"))
                    {
                        ckfrmChargeLastPayment.Checked = true;
                    }
                    else ckfrmChargeLastPayment.Checked = false;
                    CalcPayment(1);
                    break;
                case "Email":
                    txtfrmChargeEmail.Text = val.ToString().Trim();
                    break;
                case "Phone":
                    txtfrmChargePhone.Text = val.ToString().Trim();
                    break;
                case "Service Description":
                    txtfrmChargeServiceDesc.Text = val.ToString().Trim();
                    break;
                case "Search By":
                    txtfrmGardaTroSearchBy.Text = val.ToString().Trim();
                    break;
                case "Search Value":
                    txtfrmGardaTroSearchValue.Text = val.ToString().Trim();
                    break;
                case "Status":
                    txtfrmGardaTroStatus.Text = val.ToString().Trim();
                    break;
                case "From Date":
                    txtfrmGardaTroFromDate.Text = val.ToString().Trim();
                    break;
                case "To Date":
                    txtfrmGardaTroToDate.Text = val.ToString().Trim();
                    break;
                case "GardaTro Type":
                    txtfrmGardaTroType.Text = val.ToString().Trim();
                    break;
                case "Start Date":
                    if (ut.isDate(val.ToString().Trim())) txtfrmChargeStartDate.Text = val.ToString().Trim();
                    break;
                case "End Date":
                    if (ut.isDate(val.ToString().Trim())) txtfrmChargeEndDate.Text = val.ToString().Trim();
                    break;
            }
        }

        /// <summary>
        /// Same labels as the two-argument overload, plus locking. Text boxes use ReadOnly, while
        /// combos and date pickers use Enabled. Card type, state, period and the start and end
        /// dates are never locked here.
        /// </summary>
        public void setField(string fld, string val, bool rdonly)
        {
            switch (fld.ToString())
            {
                case "Card Number":
                    flg.isMasking = true;
                    txtfrmChargeCardNumber.Visible = false;
                    txtfrmChargeAccountMasked.Visible = true;
                    // The masked copy is what the user sees once masking is on, so that is the box
                    // locked.
                    txtfrmChargeAccountMasked.ReadOnly = rdonly;
                    txtfrmChargeCardNumber.Text = val.ToString().Trim();
                    break;
                case "Card Type":
                    txtfrmChargeCardType.Text = val.ToString().Trim();
                    break;
                case "Expiration Date":
                    txtfrmChargeExpDate.Text = val.ToString().Trim();
                    txtfrmChargeExpDate.ReadOnly = rdonly;
                    break;
                case "Amount":
                    txtfrmChargeAmount.Text = val.ToString().Trim();
                    txt_frmChargeAmount_Leave();
                    // Locked after normalizing, so the leave handler's rewrite still applies.
                    txtfrmChargeAmount.ReadOnly = rdonly;
                    break;
                case "CVV/CVD":
                    txtfrmChargeCVV.Text = val.ToString().Trim();
                    txtfrmChargeCVV.ReadOnly = rdonly;
                    break;
                case "First Name":
                    txtfrmChargeFirstName.Text = val.ToString().Trim();
                    txtfrmChargeFirstName.ReadOnly = rdonly;
                    break;
                case "Last Name":
                    txtfrmChargeLastName.Text = val.ToString().Trim();
                    txtfrmChargeLastName.ReadOnly = rdonly;
                    break;
                case "Zip Code":
                    txtfrmChargeZipCode.Text = val.ToString().Trim();
                    txtfrmChargeZipCode.ReadOnly = rdonly;
                    break;
                case "Street Address":
                    txtfrmChargeStreetAddress.Text = val.ToString().Trim();
                    txtfrmChargeStreetAddress.ReadOnly = rdonly;
                    break;
                case "City":
                    txtfrmChargeCity.Text = val.ToString().Trim();
                    txtfrmChargeCity.ReadOnly = rdonly;
                    break;
                case "State":
                    txtfrmChargeState.Text = val.ToString().Trim();
                    break;
                case "Patient First Name":
                    txtfrmChargePatientFirstName.Text = val.ToString().Trim();
                    txtfrmChargePatientFirstName.ReadOnly = rdonly;
                    break;
                case "Patient Last Name":
                    txtfrmChargePatientLastName.Text = val.ToString().Trim();
                    txtfrmChargePatientLastName.ReadOnly = rdonly;
                    break;
                case "Reference No":
                    txtfrmChargeRefNo.Text = val.ToString().Trim();
                    txtfrmChargeRefNo.ReadOnly = rdonly;
                    break;
                case "Total Amount":
                    txtfrmChargeTtlAmount.Text = val.ToString().Trim();
                    txtfrmChargeTtlAmount.ReadOnly = rdonly;
                    CalcPayment(1);
                    break;
                case "No Payments":
                    txtfrmChargeNoPayments.Text = val.ToString().Trim();
                    txtfrmChargeNoPayments.ReadOnly = rdonly;
                    CalcPayment(1);
                    break;
                case "Period":
                    txtfrmChargePeriod.Text = val.ToString().Trim();
                    CalcPayment(1);
                    break;
                case "Payment Amount":
                    txtfrmChargePaymentAmount.Text = val.ToString().Trim();
                    txtfrmChargePaymentAmount.ReadOnly = rdonly;
                    CalcPayment(2);
                    break;
                case "Last Payment":
                    txtfrmChargeLastPayment.Text = val.ToString().Trim();
                    txtfrmChargeLastPayment.ReadOnly = rdonly;
                    CalcPayment(1);
                    break;
                case "Adjust Last Payment":
                    if (val.ToString().ToUpper().Trim().Equals("TRUE"))
                    {
                        ckfrmChargeLastPayment.Checked = true;
                    }
                    else ckfrmChargeLastPayment.Checked = false;
                    CalcPayment(1);
                    break;
                case "Email":
                    txtfrmChargeEmail.Text = val.ToString().Trim();
                    txtfrmChargeEmail.ReadOnly = rdonly;
                    break;
                case "Phone":
                    txtfrmChargePhone.Text = val.ToString().Trim();
                    txtfrmChargePhone.ReadOnly = rdonly;
                    break;
                case "Service Description":
                    txtfrmChargeServiceDesc.Text = val.ToString().Trim();
                    txtfrmChargeServiceDesc.ReadOnly = rdonly;
                    break;
                case "Search By":
                    txtfrmGardaTroSearchBy.Text = val.ToString().Trim();
                    txtfrmGardaTroSearchBy.Enabled = !rdonly;
                    break;
                case "Search Value":
                    txtfrmGardaTroSearchValue.Text = val.ToString().Trim();
                    txtfrmGardaTroSearchValue.ReadOnly = rdonly;
                    break;
                case "Status":
                    txtfrmGardaTroStatus.Text = val.ToString().Trim();
                    txtfrmGardaTroStatus.Enabled = !rdonly;
                    break;
                case "From Date":
                    txtfrmGardaTroFromDate.Text = val.ToString().Trim();
                    txtfrmGardaTroFromDate.Enabled = !rdonly;
                    break;
                case "To Date":
                    txtfrmGardaTroToDate.Text = val.ToString().Trim();
                    txtfrmGardaTroToDate.Enabled = !rdonly;
                    break;
                case "GardaTro Type":
                    txtfrmGardaTroType.Text = val.ToString().Trim();
                    txtfrmGardaTroType.Enabled = !rdonly;
                    break;
                case "Start Date":
                    if (ut.isDate(val.ToString().Trim())) txtfrmChargeStartDate.Text = val.ToString().Trim();
                    break;
                case "End Date":
                    if (ut.isDate(val.ToString().Trim())) txtfrmChargeEndDate.Text = val.ToString().Trim();
                    break;
            }
        }

        /// <summary>
        /// Picks the security-code label for the card type and shows the box when CVV is on. For DS
        /// the box shows even for swiped cards; other types need a keyed card. Focus then jumps to
        /// expiry, and "NO" or "XX" types are left alone.
        /// </summary>
        public void txt_frmChargeCardType_Enter()
        {
            if ((!txtfrmChargeCardType.Text.Equals("NO")) && (!txtfrmChargeCardType.Text.Equals("XX")))
            {
                if (txtfrmChargeCardType.Text.Equals("DS"))
                {
                    txtfrmChargeCVV.Visible = flg.isCVV;
                    lblCVV.Visible = flg.isCVV;
                    lblCVV.Text = "CID";
                }
                else if (txtfrmChargeCardType.Text.Equals("VI"))
                {
                    txtfrmChargeCVV.Visible = flg.isCVV && isKeyed;
                    lblCVV.Visible = flg.isCVV && isKeyed;
                    lblCVV.Text = "CVV2";
                }
                else if (txtfrmChargeCardType.Text.Equals("MC"))
                {
                    txtfrmChargeCVV.Visible = flg.isCVV && isKeyed;
                    lblCVV.Visible = flg.isCVV && isKeyed;
                    lblCVV.Text = "CVC2";
                }
                else
                {
                    txtfrmChargeCVV.Visible = flg.isCVV && isKeyed;
                    lblCVV.Visible = flg.isCVV && isKeyed;
                    lblCVV.Text = "CID";
                }
                txtfrmChargeExpDate.Focus();
            }
        }

        /// <summary>
        /// Toggles the ACH initial payment on the link caption. Turning it on sets the link
        /// caption, which turnOnInitialPayment also sets, and puts focus in the ACH amount.
        /// </summary>
        public void lnk_frmACHPayment_LinkClicked()
        {
            if (lnkfrmACHPayment.Text.Equals("Skip Amount") )
            {
                turnOffInitialPayment();
            }
            else
            {
                lnkfrmACHPayment.Text = "Skip Amount";
                turnOnInitialPayment();
                txtACHAmount.Focus();
            }
        }

        /// <summary>
        /// Toggles the card initial payment. Turning it on forces charge mode "S" so the first
        /// payment goes out as a sale.
        /// </summary>
        public void lnk_frmChargePayment_LinkClicked()
        {
            if (lnkfrmChargePayment.Text.Equals("Skip Amount"))
            {

                turnOffInitialPayment();

            }
            else
            {
                lnkfrmChargePayment.Text = "Skip Amount";
                curChargeMode = "S";
                turnOnInitialPayment();
                txtfrmChargeAmount.Focus();

            }
        }

        /// <summary>
        /// The masked box stands in for the number box, so its events run the same handlers.
        /// </summary>
        public void txt_frmChargeAccountMasked_Leave()
        {
            txt_frmChargeCardNumber_Leave();
        }

        public void txt_frmChargeAccountMasked_TextChanged(object sender)
        {
            txt_frmChargeCardNumber_TextChanged(sender);
        }

        /// <summary>
        /// Acts only when the box becomes checked. Unchecking the card box fires its handler, which
        /// does nothing when unchecked. It returns to tab 0 and rebuilds the layout for ACH.
        /// </summary>
        public void chk_ACH_CheckedChanged()
        {
            if (chkACH.Checked)
            {
                chkCreditCard.Checked = false;
                tcGardaTro.SelectedIndex = 0;
                PT = PAYMENTTYPE.ACH;
                SetPanels();
                SetForACH();
                InitializeForm();
            }
        }

        /// <summary>
        /// Mirror of chk_ACH_CheckedChanged for card payments.
        /// </summary>
        public void chk_CreditCard_CheckedChanged()
        {
            if (chkCreditCard.Checked)
            {
                chkACH.Checked = false;
                tcGardaTro.SelectedIndex = 0;
                PT = PAYMENTTYPE.CreditCard;
                SetPanels();
                SetForCreditCard();
                InitializeForm();
            }
        }

        /// <summary>
        /// Sends a fixed 1.00 auth-only through the normal card checks and request builders, shows
        /// the result, and empties the amount box afterward. curChargeMode is unchanged, so the AVS
        /// and CVV lines follow the current mode.
        /// </summary>
        public void lnk_PreAuth_LinkClicked()
        {
            txtfrmChargeAmount.Text = "1.00";
            if (!validateInputs()) return;
            GenReqAuthCode ac = new GenReqAuthCode();
            Transaction tr = new Transaction();
            ac = updateAuthInfo();
            tr = updateAuthInfo2();
            string rtn = AuthorizeCharge(ac, tr, "A");
            m_transaction = dbx.getTransaction(curMerchRec, ac.getValue(ac.TransactionSeqNumber), dbx.getNextBatchNumber().ToString());
            PreAuthResponse(rtn, ac, tr);
            txtfrmChargeAmount.Text = "";
        }

        /// <summary>
        /// Shows the warning label whenever the zip box is left empty.
        /// </summary>
        public void txt_frmChargeZipCode_Leave()
        {
            if (txtfrmChargeZipCode.Text.Trim().Length < 1) lblfrmChargeWarning.Visible = true;
            else lblfrmChargeWarning.Visible = false;
        }

        /// <summary>
        /// Only consent modes depend on the tab, so PayNow ignores tab changes.
        /// </summary>
        public void tc_Gardatro_SelectedIndexChanged()
        {
            if (gardatrotype > 0)
                InitializeForm();
        }

        /// <summary>
        /// Formats a numeric From amount to two decimals. A non-numeric entry only warns; an empty
        /// one is silently kept.
        /// </summary>
        public void txt_frmChargeFromAmount_Leave()
        {
            if (!ut.isNumeric(txtfrmChargeFromAmount.Text))
            {
                if (txtfrmChargeFromAmount.Text.Trim().Length >= 1)
                {
                    MessageBox.Show("Only enter a numeric value in this field.");
                }
            }
            else
            {
                txtfrmChargeFromAmount.Text = Convert.ToSingle(txtfrmChargeFromAmount.Text).ToString("f2");
            }
        }

        /// <summary>
        /// Warns on non-numeric text but, unlike the From box, does not reformat a valid value.
        /// </summary>
        public void txt_frmChargeToAmount_Leave()
        {
            if (!ut.isNumeric(txtfrmChargeToAmount.Text))
            {
                if (txtfrmChargeToAmount.Text.Trim().Length >= 1)
                {
                    MessageBox.Show("Only enter a numeric value in this field.");
                }
            }
        }

        /// <summary>
        /// Compares the trimmed confirmation with the untrimmed first entry; on mismatch both are
        /// cleared for retyping. Either way the first box takes the confirmation's mask character
        /// and the confirmation box hides again.
        /// </summary>
        public void txt_ACHAccountNO2_Leave()
        {
            if (txtACHAccountNo2.Text.Length > 1)
            {
                if (!txtACHAccountNo2.Text.Trim().Equals(txtACHAccountNumber.Text))
                {
                    txtACHAccountNo2.Text = "";
                    txtACHAccountNumber.Text = "";
                    MessageBox.Show("Account number was not entered correctly, please reenter.");
                }
                txtACHAccountNumber.PasswordChar = txtACHAccountNo2.PasswordChar;
                txtACHAccountNo2.Visible = false;
                lblACHAccountNo2.Visible = false;
            }

        }

        /// <summary>
        /// Account numbers longer than six characters are masked and must be typed again in the
        /// confirmation box.
        /// </summary>
        public void txt_ACHAccountNo_Leave()
        {
            if (txtACHAccountNumber.Text.Length > 6)
            {
                txtACHAccountNumber.PasswordChar = '*';
                txtACHAccountNo2.Visible = true;
                lblACHAccountNo2.Visible = true;
                txtACHAccountNo2.Focus();
            }
        }

        /// <summary>
        /// For one time and annual consents, recomputes the day count from the end date. An end not
        /// at least one day after the start is moved to start plus one, giving 1 day.
        /// </summary>
        public void txt_frmChargeEndDate_ValueChanged()
        {
            if ((gardatrotype == 1) || (gardatrotype == 2))
            {
                TimeSpan ts;
                DateTime st = new DateTime();
                DateTime en = new DateTime();
                if (ut.isDate(txtfrmChargeStartDate.Text)) st = Convert.ToDateTime(txtfrmChargeStartDate.Text);
                else st = DateTime.Today;
                if (ut.isDate(txtfrmChargeStartDate.Text)) en = Convert.ToDateTime(txtfrmChargeEndDate.Text);
                ts = en.Subtract(st);
                if (ts.Days < 1)
                {
                    en = st.AddDays(1);
                    txtfrmChargeEndDate.Value = en;
                    ts = en.Subtract(st);
                }
                txtfrmChargeNoDays.Text = ts.Days.ToString();
            }
        }

        /// <summary>
        /// Turns the day count into an end date. Blank uses ep_days and negatives clamp to 0.
        /// Without a card expiry the end is start plus the days; with one, the end is capped at the
        /// last day of the expiry month.
        /// </summary>
        public void txt_frmChargeNoDays_Leave()
        {
            DateTime st = new DateTime();
            DateTime en = new DateTime();
            if (ut.isDate(txtfrmChargeStartDate.Text)) st = Convert.ToDateTime(txtfrmChargeStartDate.Text);
            else st = DateTime.Today;
            if (ut.isDate(txtfrmChargeStartDate.Text)) en = Convert.ToDateTime(txtfrmChargeEndDate.Text);
            if (txtfrmChargeNoDays.Text.Trim().Equals("")) txtfrmChargeNoDays.Text = ep_days.ToString("f0");
            if (!ut.isNumeric(txtfrmChargeNoDays.Text))
            {
                if (txtfrmChargeNoDays.Text.Trim().Length >= 1) MessageBox.Show("Only enter a numeric value in this field.");
            }
            else
            {
                int tp = Convert.ToInt32(txtfrmChargeNoDays.Text);
                if (tp < 0) tp = 0;
                txtfrmChargeNoDays.Text = tp.ToString();
                if (!txtfrmChargeExpDate.Text.Trim().Equals(""))
                {
                    // Card expiry "mm/yy" is turned into the first day of the following month, the
                    // first day the card is no longer valid; for example "12/25" rolls to month 1
                    // of 2026.
                    string mm = txtfrmChargeExpDate.Text.Substring(0, 2);
                    int mnxt = Convert.ToInt32(mm) + 1;
                    if (mnxt > 12) mnxt = 1;
                    string yy = "20" + txtfrmChargeExpDate.Text.Substring(txtfrmChargeExpDate.Text.Length - 2, 2);
                    int ynxt = Convert.ToInt32(yy) + (mnxt == 1 ? 1 : 0);
                    DateTime cd = new DateTime(ynxt, mnxt, 1);
                    // One extra day is added before the expiry comparison. For 30 days the
                    // candidate is start plus 31, and if that reaches the first day after expiry
                    // the end date becomes the day before it.
                    en = st.AddDays(tp + (1));
                    if (en >= cd) txtfrmChargeEndDate.Value = cd.AddDays(-1);
                    else txtfrmChargeEndDate.Value = en;
                }
                else
                {
                    en = st.AddDays(tp);
                    txtfrmChargeEndDate.Value = en;
                }
            }
        }

        /// <summary>
        /// Checking the box switches editing from the regular payment to the last payment, which
        /// CalcPayment then treats as fixed.
        /// </summary>
        public void ck_frmChargeLastPayment_CheckedChanged()
        {
            if (ckfrmChargeLastPayment.Checked)
            {
                txtfrmChargePaymentAmount.Enabled = false;
                txtfrmChargeLastPayment.Enabled = true;
            }
            else
            {
                txtfrmChargePaymentAmount.Enabled = true;
                txtfrmChargeLastPayment.Enabled = false;
            }
        }

        /// <summary>
        /// These four handlers make checking and savings, and consumer and business, exclusive.
        /// They only uncheck the partner, so the user can still clear both.
        /// </summary>
        public void chkACHSavings_CheckedChanged()
        {
            if (chkACHSavings.Checked) chkACHChecking.Checked = false;
        }

        public void chkACHChecking_CheckedChanged()
        {
            if (chkACHChecking.Checked) chkACHSavings.Checked = false;
        }

        public void chkACHConsumer_CheckedChanged()
        {
            if (chkACHConsumer.Checked) chkACHBusiness.Checked = false;
        }

        public void chkACHBusiness_CheckedChanged()
        {
            if (chkACHBusiness.Checked) chkACHConsumer.Checked = false;
        }

        //Recurring Events


        public void txt_frmChargeTtlAmount_Leave()
        {
            // Recomputes the split from the total; the payment amount box uses mode 2 instead.
            CalcPayment(1);
        }

        public void txt_frmChargePaymentAmount_Leave()
        {
            CalcPayment(2);
        }

        public void txt_frmChargeNoPayments_Leave()
        {
            CalcPayment(1);
        }

        public void txt_frmChargeLastPayment_Leave()
        {
            CalcPayment(1);
        }

        /// <summary>
        /// Rebuilds the schedule grid with exactly NoPayments rows. The first row is the start
        /// date, the middle rows come from GardaTro.nextDay, and the last row carries the
        /// last-payment amount. For 3 payments of 100 with a last payment of 50 the rows are start
        /// 100, nextDay(start,1) 100, nextDay(start,2) 50, and the end date becomes that last date.
        /// With 1 payment only the start row is added.
        /// </summary>
        public void txt_frmChargePeriod_SelectedIndexChanged()
        {
            GardaTro e = new GardaTro(curMerchRec);
            int nbr = 0;
            float pmt = 0;
            float lst = 0;
            DateTime pdt = DateTime.Today;
            DateTime cdt = DateTime.Today;
            int prd = txtfrmChargePeriod.SelectedIndex;
            grdfrmChargeSchedule.Rows.Clear();
            if (ut.isNumeric(txtfrmChargeNoPayments.Text)) nbr = Convert.ToInt32(txtfrmChargeNoPayments.Text);
            // Nothing is added without a positive count and a chosen period, so the grid stays
            // empty.
            if ((nbr > 0) && (prd >= 0))
            {
                if (ut.isDate(txtfrmChargeStartDate.Text))
                {
                    pdt = Convert.ToDateTime(txtfrmChargeStartDate.Text);
                    cdt = Convert.ToDateTime(txtfrmChargeStartDate.Text);
                }
                if (ut.isNumeric(txtfrmChargePaymentAmount.Text)) pmt = Convert.ToSingle(txtfrmChargePaymentAmount.Text);
                if (ut.isNumeric(txtfrmChargeLastPayment.Text)) lst = Convert.ToSingle(txtfrmChargeLastPayment.Text);
                // The period combo is zero based, but GardaTro periods start at 1.
                e.Recurring.Period = prd + 1;
                grdfrmChargeSchedule.Rows.Add(pdt.ToString("d"), pmt.ToString("f2"));
                for (int j = 1; j <= nbr - 2; j++)
                {
                    pdt = e.nextDay(cdt, j);
                    grdfrmChargeSchedule.Rows.Add(pdt.ToString("d"), pmt.ToString("f2"));
                }
                // The end date is always set to the final payment date, even when only one row is
                // added.
                pdt = e.nextDay(cdt, nbr - 1);
                txtfrmChargeEndDate.Value = pdt;
                if (nbr > 1) grdfrmChargeSchedule.Rows.Add(pdt.ToString("d"), lst.ToString("f2"));
            }
            e = null;
        }


        /// <summary>
        /// Keeps the end date after the start date. Fixed recurring rebuilds the schedule, and one
        /// time and annual recompute the end from the day count.
        /// </summary>
        public void txt_frmChargeStartDate_ValueChanged()
        {
            DateTime s = Convert.ToDateTime(txtfrmChargeStartDate.Value);
            if ((Convert.ToDateTime(txtfrmChargeEndDate.Value).CompareTo(s)) < 0)
            {
                DateTime e = s.AddDays(1);
                txtfrmChargeEndDate.Value = e;
            }
            if (gardatrotype == 3) txt_frmChargePeriod_SelectedIndexChanged();
            if ((gardatrotype == 1) || (gardatrotype == 2)) txt_frmChargeNoDays_Leave();
        }

        /// <summary>
        /// Opens the script window read-only.
        /// </summary>
        public void btn_Explain_Click()
        {
            ExplainScript es = new ExplainScript();
            es.EDIT = ExplainScript.EDITMODE.Off;
            es.Show();
        }

        /// <summary>
        /// Prints an unfilled consent form for the current payment mode and type. PayNow and the
        /// lookup modes print nothing.
        /// </summary>
        public void btn_frmChargeBlankForm_Click()
        {
            GardaTro e = new GardaTro(dbx, curMerchRec);
            if (PT.Equals(PAYMENTTYPE.CreditCard)) e.PaymentType = "C"; else e.PaymentType = "A";
            switch (PM)
            {
                case PAYMENTMODE.Annual:
                    e.Type = "A";
                    printConsent(e, false, true);
                    break;
                case PAYMENTMODE.OneTime:
                    e.Type = "O";
                    printConsent(e, false, true);
                    break;
                case PAYMENTMODE.Recurring:
                    e.Type = "F";
                    printConsent(e, false, true);
                    break;
                case PAYMENTMODE.Variable:
                    e.Type = "V";
                    printConsent(e, false, true);
                    break;
            }
        }

        public void btn_frmChargeHelp_Click()
        {
            MessageBox.Show("Help Coming Soon.");
        }

        public void btn_frmGardaTroHelp_Click()
        {
            MessageBox.Show("Help Coming Soon.");
        }

        /// <summary>
        /// ADKAD only: opens a second charge form in Process mode with the reference search filled
        /// in and locked. It needs a reference number in the box.
        /// </summary>
        public void btn_ExistingGardaTros_Click()
        {
            if (isADKAD)
            {
                if (txtfrmChargeRefNo.Text.Trim().Length > 0)
                {
                    EPChargeNow c = new EPChargeNow();
                    c.init_ADKAD(dbx, curMerchRec, curMerchantLocID);
                    c.PM = EPChargeNow.PAYMENTMODE.Process;
                    c.setField("Search By", dbx.getSettingValue("REFERENCE_TEXT"), true);
                    c.setField("Search Value", txtfrmChargeRefNo.Text.Trim(), true);
                    c.ShowDialog();
                    c = null;
                }
            }
        }

        /// <summary>
        /// Each consent button switches PM and rebuilds the whole screen for that type.
        /// </summary>
        public void btn_OneTime_Click()
        {
            PM = PAYMENTMODE.OneTime;
            InitializeForm();
        }

        public void btn_Annual_Click()
        {
            PM = PAYMENTMODE.Annual;
            InitializeForm();
        }

        public void btn_Recurring_Click()
        {
            PM = PAYMENTMODE.Recurring;
            InitializeForm();
        }

        public void btn_Variable_Click()
        {
            PM = PAYMENTMODE.Variable;
            InitializeForm();
        }

        /// <summary>
        /// Searches stored consents with the current filters and fills the list view. Missing dates
        /// default to today through tomorrow, and without merchant settings nothing happens.
        /// </summary>
        public void btn_frmGardaTroSearch_Click()
        {
            if (curMerchSet == null) return;
            string by = txtfrmGardaTroSearchBy.Text.Trim();
            string val = txtfrmGardaTroSearchValue.Text.Trim();
            string cty = ut.consenttypeCode(txtfrmGardaTroType.Text.Trim());
            string cst = ut.statusTypeCode(txtfrmGardaTroStatus.Text.Trim());
            DateTime os = DateTime.Today;
            DateTime oe = DateTime.Today;
            oe = oe.AddDays(1);
            if (ut.isDate(txtfrmGardaTroFromDate.Text)) os = Convert.ToDateTime(txtfrmGardaTroFromDate.Text);
            if (ut.isDate(txtfrmGardaTroToDate.Text)) oe = Convert.ToDateTime(txtfrmGardaTroToDate.Text);
            GardaTro e = new GardaTro(dbx, curMerchRec);
            // The same array is refilled for each row. Each ListViewItem takes its texts from it
            // when constructed, so later changes do not alter rows already added.
            string[] st = new string[15];
            epsearch = e.searchGardaTro(by, val, cty, cst, os, oe);
            lastEPStatus = "S";
            lvfrmGardaTro.Items.Clear();
            // A null first element is how an empty result comes back, so the list is left empty.
            if (epsearch[0] != null)
            {
                for (int j = 0; j < epsearch.Length; j++)
                {
                    st[0] = epsearch[j].FirstName;
                    st[1] = epsearch[j].LastName;
                    st[2] = epsearch[j].ReferenceID;
                    st[3] = ut.consenttypeWord(epsearch[j].ConsentType);
                    st[4] = epsearch[j].AcctNo;
                    st[5] = ut.statusWord(epsearch[j].Status);
                    st[6] = epsearch[j].StartDate.ToString();
                    st[7] = epsearch[j].EndDate.ToString();
                    st[8] = epsearch[j].TotalAmount.ToString("f2");
                    st[9] = epsearch[j].Days.ToString();
                    st[10] = epsearch[j].NoPayments.ToString();
                    st[11] = epsearch[j].AcctFirstName;
                    st[12] = epsearch[j].AcctLastName;
                    st[13] = epsearch[j].ServiceDesc;
                    st[14] = epsearch[j].ConsentID.ToString();
                    lvfrmGardaTro.Items.Add(new ListViewItem(st));
                }
                // Even rows get a light background so that adjacent rows stand apart.
                Color bgcolor = new Color();
                bgcolor = Color.LightGoldenrodYellow;
                foreach (ListViewItem item in lvfrmGardaTro.Items)
                {
                    if (item.Index % 2 == 0) item.BackColor = bgcolor;
                    else item.BackColor = Color.Transparent;
                }
            }
        }

        /// <summary>
        /// Chooses which menu items to show for the selected consent. With no selection everything
        /// is hidden; in lookup mode only read-only items show. Otherwise it starts from all items
        /// and removes those that do not fit the consent's type and status codes.
        /// </summary>
        public void EP_ActionMenu_Opening()
        {
            //Allow to Authorize, Cancel, Change from Active to InActive, modify One Time, Modify Annual
            if (curMerchSet == null) return;
            int nos;
            string cty = "";
            string sts = "";
            int cnt = lvfrmGardaTro.SelectedIndices.Count;
            if (cnt == 0)
            {
                nos = 0;
                while (nos < EPActionMenu.Items.Count)
                {
                    EPActionMenu.Items[nos].Visible = false;
                    nos += 1;
                }
            }
            else
            {
                // Codes come from the words in columns 3 and 5, mapped back through the same
                // helpers the search used.
                cty = ut.consenttypeCode(lvfrmGardaTro.SelectedItems[0].SubItems[3].Text.Trim());
                sts = ut.statusTypeCode(lvfrmGardaTro.SelectedItems[0].SubItems[5].Text.Trim());
                if (curTransMode.Equals("Lookup"))
                {
                    nos = 0;
                    while (nos < EPActionMenu.Items.Count)
                    {
                        EPActionMenu.Items[nos].Visible = false;
                        nos += 1;
                    }
                    EPActionMenu.Items["DetailItem"].Visible = true;
                    EPActionMenu.Items["DetailGardaTroReport"].Visible = true;
                    EPActionMenu.Items["ConsentItem"].Visible = true;
                    if (cty.Equals("F") || cty.Equals("V")) EPActionMenu.Items["PaymentHistory"].Visible = true;

                }
                else
                {
                    nos = 0;
                    while (nos < EPActionMenu.Items.Count)
                    {
                        EPActionMenu.Items[nos].Visible = true;
                        nos += 1;
                    }
                    // ADKAD forms never authorize from this menu.
                    if (isADKAD) EPActionMenu.Items["AuthorizeItem"].Visible = false;
                    EPActionMenu.Items["RescheduleItem"].Visible = false;
                    EPActionMenu.Items["AuthReceiptItem"].Visible = false;
                    EPActionMenu.Items["DetailGardaTroReport"].Visible = false;
                    // One time and annual consents cannot be held, resumed or given a payment
                    // history.
                    if (cty.Equals("O") || cty.Equals("A"))
                    {
                        EPActionMenu.Items["HoldItem"].Visible = false;
                        EPActionMenu.Items["ResumeItem"].Visible = false;
                        EPActionMenu.Items["PaymentHistory"].Visible = false;
                        if (sts.Equals("A")) EPActionMenu.Items["ActivateItem"].Visible = false;
                        if (sts.Equals("I"))
                        {
                            EPActionMenu.Items["InActivateItem"].Visible = false;
                            EPActionMenu.Items["AuthorizeItem"].Visible = false;
                            EPActionMenu.Items["AuthReceiptItem"].Visible = false;
                        }

                        if (sts.Equals("C"))
                        {
                            EPActionMenu.Items["CancelItem"].Visible = false;
                            EPActionMenu.Items["InActivateItem"].Visible = false;
                            EPActionMenu.Items["AuthorizeItem"].Visible = false;
                            EPActionMenu.Items["AuthReceiptItem"].Visible = false;
                            EPActionMenu.Items["ActivateItem"].Visible = false;
                        }
                        if (sts.Equals("X"))
                        {
                            EPActionMenu.Items["CancelItem"].Visible = false;
                            EPActionMenu.Items["InActivateItem"].Visible = false;
                            EPActionMenu.Items["AuthorizeItem"].Visible = false;
                            EPActionMenu.Items["AuthReceiptItem"].Visible = false;
                            EPActionMenu.Items["ActivateItem"].Visible = false;
                        }
                    }
                    else if (cty.Equals("F") || cty.Equals("V") || cty.Equals("R"))
                    {
                        //Allow hold and resume
                        EPActionMenu.Items["ActivateItem"].Visible = false;
                        EPActionMenu.Items["InActivateItem"].Visible = false;
                        if (sts.Equals("A"))
                        {
                            EPActionMenu.Items["AuthorizeItem"].Visible = false;
                            EPActionMenu.Items["AuthReceiptItem"].Visible = false;
                            EPActionMenu.Items["ResumeItem"].Visible = false;
                        }
                        if (sts.Equals("I"))
                        {
                            EPActionMenu.Items["AuthorizeItem"].Visible = false;
                            EPActionMenu.Items["AuthReceiptItem"].Visible = false;
                            EPActionMenu.Items["HoldItem"].Visible = false;
                            EPActionMenu.Items["ResumeItem"].Visible = false;
                        }
                        if (sts.Equals("C") || sts.Equals("X"))
                        {
                            EPActionMenu.Items["CancelItem"].Visible = false;
                            EPActionMenu.Items["AuthorizeItem"].Visible = false;
                            EPActionMenu.Items["AuthReceiptItem"].Visible = false;
                            EPActionMenu.Items["HoldItem"].Visible = false;
                            EPActionMenu.Items["ResumeItem"].Visible = false;
                        }
                        if (sts.Equals("H"))
                        {
                            EPActionMenu.Items["HoldItem"].Visible = false;
                            EPActionMenu.Items["AuthorizeItem"].Visible = false;
                            EPActionMenu.Items["AuthReceiptItem"].Visible = false;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Charges a selected consent. A preset Process_Amount of at least 1 charges at once;
        /// otherwise a dialog shows the consent and asks for the amount. Retry takes the voice path
        /// and sets status X, OK charges normally, and Cancel does nothing.
        /// </summary>
        public void AuthorizeItem_Click()
        {
            int cnstid = Convert.ToInt32(lvfrmGardaTro.SelectedItems[0].SubItems[14].Text);
            dlgAuthorize f = new dlgAuthorize(dbx);
            dlgVoiceAuth v = new dlgVoiceAuth(dbx);
            GardaTro e = new GardaTro(dbx, curMerchRec);
            GenReqAuthCode ac = new GenReqAuthCode();
            transaction = new Transaction();
            float lmt = 0f;
            // setGardaTro loads the consent by ID and must succeed before its card data is used.
            if ((Process_Amount >= 1) && (e.setGardaTro(cnstid)))
            {
                authorizeConsent(e, Process_Amount, cnstid);
                btn_frmGardaTroSearch_Click();
            }
            else
            {
                string msg = "";
                if (e.setGardaTro(cnstid))
                {
                    msg = "Merchant Name:  " + curMerchSet.MERCH_INFO.MERCH_DESCR + "\n\n";
                    if (e.PaymentType.Equals("A"))
                    {
                        msg = msg + "Acct Number:  " + e.CardInfo.AcctNo + "\n\n";
                        msg = msg + "Acct Name: " + e.CardInfo.FirstName + " " + e.CardInfo.LastName + "\n\n";
                    }
                    else
                    {
                        msg = msg + "Card Number:  " + e.CardInfo.AcctNo + "\n\n";
                        msg = msg + "Card Exp Date:  " + e.CardInfo.ExpDate + "  Card Type:  " + e.CardInfo.CardType + "\n\n";
                        msg = msg + "Card Holder: " + e.CardInfo.FirstName + " " + e.CardInfo.LastName + "\n\n";
                    }
                    if (e.Type.Equals("A"))
                    {
                        msg = msg + "Not To Exceed:  $" + e.Annual.MaxAmount.ToString("f2");
                        f.hdr = "Authorize Annual Charge";
                        // lmt holds the consent's maximum for annual and one time consents. For
                        // other types, or a consent that failed to load, it stays 0, so any
                        // positive amount triggers the prompt.
                        lmt = e.Annual.MaxAmount;
                    }
                    else if (e.Type.Equals("O"))
                    {
                        msg = msg + "Not To Exceed:  $" + e.OneTime.MaxAmount.ToString("f2");
                        f.hdr = "Authorize One Time Charge";
                        lmt = e.OneTime.MaxAmount;
                    }
                }
                f.msg = msg;
                f.creditmode = false;

                DialogResult result;
                result = f.ShowDialog();
                bool isok = true;
                if (f.amount > lmt)
                {
                    DialogResult r2 = MessageBox.Show("Amount exceeds max allowed. Proceed anyway?", "Max Limit Exceeded", MessageBoxButtons.YesNo);
                    if (r2 == DialogResult.No) isok = false;
                }
                switch (result)
                {
                    case DialogResult.Retry:
                        if (isok)
                        {
                            ac = updateEPAuthInfo(e);
                            transaction = updateEPAuthInfo2(e);
                            // The dialog amount goes out as cents text, so 12.5 becomes "1250".
                            ac.Amount = f.amount.ToString("f2").Replace(".", "");
                            transaction.SETTLE_DETAILS.AMOUNT = ac.getValue(ac.Amount);

                            f.Close();
                            DisplayVoiceAuthMessage(ac, transaction);
                            e.setStatus(cnstid, "X");
                        }
                        break;
                    case DialogResult.OK:
                        if (isok)
                        {
                            authorizeConsent(e, f.amount, cnstid);
                        }
                        f.Close();
                        btn_frmGardaTroSearch_Click();
                        break;

                    case DialogResult.Cancel:
                        f.Close();
                        break;
                }
                v = null;
                f = null;
                ac = null;
            }
            e = null;

        }

        /// <summary>
        /// Charges a consent's stored account. ACH consents go through the configured provider with
        /// a $1 minimum; card consents go through AuthorizeCharge as a sale without AVS text. After
        /// the charge a one time consent is given status X when the stored status matches.
        /// </summary>
        private void authorizeConsent(GardaTro ep, float amt, int constid)
        {
            dlgVoiceAuth f = new dlgVoiceAuth(dbx);
            GenReqAuthCode ac = new GenReqAuthCode();
            if (ep.PaymentType.Equals("A"))
            {
                ACH a = new ACH();
                a.flgs = flg;
                // ep.CardInfo.Account for ACH is the type%account%ABA string setCheckinfo saved.
                // These helpers are given that string to return the routing number, account number
                // and type letter.
                a.ABA = ut.getABA(ep.CardInfo.Account);
                a.FirstName = ep.CardInfo.FirstName;
                a.LastName = ep.CardInfo.LastName;
                a.Address1 = ep.CardInfo.Address;
                a.MerchantTransactionID = curMerchSet.MID;
                a.Zip = ep.CardInfo.ZIP;
                a.HomePhone = "0000000000";
                a.State = "AL";
                a.City = "C";
                a.AccountNumber = ut.getCheckAccount(ep.CardInfo.Account);
                string actp = ut.getACHAccountType(ep.CardInfo.Account);
                if (actp != null)
                {
                    switch (actp)
                    {
                        case "C":
                            a.AccountType = ACH.ACCOUNT_TYPE.Consumer_Checking;
                            break;
                        case "S":
                            a.AccountType = ACH.ACCOUNT_TYPE.Consumer_Savings;
                            break;
                        case "B":
                            a.AccountType = ACH.ACCOUNT_TYPE.Business_Checking;
                            break;
                        case "R":
                            a.AccountType = ACH.ACCOUNT_TYPE.Business_Savings;
                            break;
                    }
                }
                a.CheckAmount = amt;
                a.Reference = ep.CardInfo.ReferenceID;
                a.CheckDate = System.DateTime.Now;
                a.CheckNumber = "";
                // Amounts strictly between -1 and 1 are refused: 0.50 stops here, while 1.00 goes
                // on.
                if ((a.CheckAmount > -1) && (a.CheckAmount < 1))
                {
                    MessageBox.Show("Minimum ACH amount is $1.00.");
                    return;
                }
                string rtn = "No ACH Provider available";
                Transaction tr = new Transaction();
                if (ACHP == ACHPROVIDER.ACHNOW)
                {
                    VanGuard v = new VanGuard();
                    v.init(dbx, curMerchRec);
                    rtn = v.send(a);
                    tr = v.TRN;
                    v = null;
                }
                else if (ACHP == ACHPROVIDER.TELEDRAFT)
                {
                    Teledraft t = new Teledraft();
                    t.init(dbx, curMerchRec);
                    rtn = t.send(a);
                    tr = t.TRN;
                    t = null;
                }

                if (rtn.ToUpper().Equals("SUCCESS"))
                {
                    DialogResult result;
                    bool prt;
                    result = MessageBox.Show("ACH Transaction Posted.\n\nTransaction ID: " + tr.TXN_CODE + "\n\nPrint Receipt?", "Approved", MessageBoxButtons.YesNo);
                    if (result.Equals(DialogResult.Yes))
                    {
                        Receipt r = new Receipt(dbx, "ACH", curMerchantLocID, tr.RECNO);
                        prt = r.print();
                    }
                    btn_frmChargeClear_Click();
                }
                else
                {
                    MessageBox.Show("ACH Failed.\n\nReason: " + rtn);
                }
                // Only an ACHOPEN transaction status marks a one time consent.
                if (tr.STATUS.Equals("ACHOPEN"))
                    if (ep.Type.Equals("O")) ep.setStatus(constid, "X");
                tr = null;

            }
            else
            {
                // Card data comes from the stored consent. The request's amount from the amount
                // box is replaced below by amt.
                ac = updateEPAuthInfo(ep);
                transaction = new Transaction();
                transaction = updateEPAuthInfo2(ep);
                ac.Amount = amt.ToString("f2").Replace(".", "");
                AuthorizeResponse(AuthorizeCharge(ac, transaction, "S"), ac, transaction, false);
                if (transaction.STATUS.Equals("OPEN"))
                    if (ep.Type.Equals("O")) ep.setStatus(constid, "X");
            }

            
        }

        public void AuthReceiptItem_Click()
        {
            int cnstid = Convert.ToInt32(lvfrmGardaTro.SelectedItems[0].SubItems[14].Text);
        }

        /// <summary>
        /// Opens the detail window for the consent ID in column 14.
        /// </summary>
        public void DetailItem_Click()
        {
            int cnstid = Convert.ToInt32(lvfrmGardaTro.SelectedItems[0].SubItems[14].Text);
            LoadGardaTroDetails(cnstid);
        }

        public void CancelItem_Click()
        {
            setGardaTroStatus("C");
        }

        public void ActivateItem_Click()
        {
            setGardaTroStatus("A");
        }

        public void InActivateItem_Click()
        {
            setGardaTroStatus("I");
        }

        /// <summary>
        /// Writes the new status code with the current user, then refreshes the list the same way
        /// it was last filled.
        /// </summary>
        public void setGardaTroStatus(string stat)
        {
            int cnstid = Convert.ToInt32(lvfrmGardaTro.SelectedItems[0].SubItems[14].Text);
            GardaTro e = new GardaTro(dbx, curMerchRec);
            e.User = User;
            e.setStatus(cnstid, stat);
            LoadGardaTros(lastEPStatus);
            e = null;
        }

        /// <summary>
        /// Fixed recurring consents print as a combined form, which makes printConsent pass X as
        /// the form type; other types print their own form.
        /// </summary>
        public void ConsentItem_Click()
        {
            int cnstid = Convert.ToInt32(lvfrmGardaTro.SelectedItems[0].SubItems[14].Text);
            GardaTro e = new GardaTro(dbx, curMerchRec);

            if (e.setGardaTro(cnstid))
            {
                if (e.Type.Equals("F"))
                    printConsent(e, true, false);
                else
                    printConsent(e, false, false);
            }
            else MessageBox.Show("GardaTro Consent not found in database.");
            e = null;
        }

        public void RescheduleItem_Click()
        {
            int cnstid = Convert.ToInt32(lvfrmGardaTro.SelectedItems[0].SubItems[14].Text);
        }

        public void HoldItem_Click()
        {
            setGardaTroStatus("H");
        }

        public void ResumeItem_Click()
        {
            setGardaTroStatus("A");
        }

        /// <summary>
        /// Prints the detail report for the selected consent. The Receipt built first is replaced
        /// by the one getGardaTroReportInfo returns, which is null when the consent cannot be
        /// loaded.
        /// </summary>
        public void DetailGardaTroReport_Click()
        {
            int cnstid = Convert.ToInt32(lvfrmGardaTro.SelectedItems[0].SubItems[14].Text);
            string cty = ut.consenttypeCode(lvfrmGardaTro.SelectedItems[0].SubItems[3].Text);
            string csts = ut.statusTypeCode(lvfrmGardaTro.SelectedItems[0].SubItems[5].Text);
            Receipt rp = new Receipt(dbx, curMerchantLocID);
            rp = getGardaTroReportInfo(cnstid);
            if (rp == null) MessageBox.Show("Unable to load GardaTro Consent information.");
            else
            {
                bool prt = rp.GardaTroDetail("GardaTro Consent Details", cty, csts, cnstid);
                if (!prt) MessageBox.Show("Printer device failure.");
                rp = null;
            }
        }

        /// <summary>
        /// Opens payment history for the selected consent as a modal dialog.
        /// </summary>
        public void PaymentHistory_Click()
        {
            int cnstid = Convert.ToInt32(lvfrmGardaTro.SelectedItems[0].SubItems[14].Text);
            PaymentHistory f = new PaymentHistory(cnstid, curMerchRec, dbx);
            f.ShowDialog();
        }

        /// <summary>
        /// Every filter change reruns the search.
        /// </summary>
        public void txt_frmGardaTroType_SelectedIndexChanged()
        {
            btn_frmGardaTroSearch_Click();
        }

        public void txt_frmGardaTroStatus_SelectedIndexChanged()
        {
            btn_frmGardaTroSearch_Click();
        }

        public void txt_frmGardaTroFromDate_ValueChanged()
        {
            btn_frmGardaTroSearch_Click();
        }

        public void txt_frmGardaTroToDate_ValueChanged()
        {
            btn_frmGardaTroSearch_Click();
        }

        public void btn_frmGardaTroReport_Click()
        {

        }

        /// <summary>
        /// Each time the lookup panel appears, its end date moves to tomorrow.
        /// </summary>
        public void frm_GardaTro_VisibleChanged()
        {
            if (frmGardaTro.Visible)
            {
                DateTime t = DateTime.Today;
                t = t.AddDays(1);
                txtfrmGardaTroToDate.Value = t;
            }
        }

        #endregion

        #region Process GardaTros

        /// <summary>
        /// Adds an account row when no account with this number exists, then a person row when no
        /// person with this name exists. The new person is linked to the account's ID, found or
        /// assigned.
        /// </summary>
        private void saveAccount()
        {
            EP_Accounts a = new EP_Accounts();
            EP_People p = new EP_People();
            a.AcctNo = txtfrmChargeCardNumber.Text;
            string rtn;
            // getAccount fills a when found, which is why the AccountID read below is valid in
            // both cases.
            if (!dbx.getAccount(a))
            {
                a.AccountID = dbx.getNextNo("EP_ACCOUNTS", "ACCOUNTID");
                a.AcctNo = txtfrmChargeCardNumber.Text;
                a.ExpDate = txtfrmChargeExpDate.Text.Trim();
                a.Address = txtfrmChargeStreetAddress.Text.Trim();
                a.ZIP = txtfrmChargeZipCode.Text.Trim();
                a.Email = txtfrmChargeEmail.Text.Trim();
                a.Phone = txtfrmChargePhone.Text.Trim();
                a.LastChangedBy = winuser.Name.Trim();
                a.DateLastChanged = DateTime.Today;
                rtn = dbx.updateAccount(a);
                if (!rtn.Equals("OK")) MessageBox.Show("Unable to add new account to EP_ACCOUNTS table. - " + rtn);
            }
            p.LastName = txtfrmChargeLastName.Text.Trim();
            p.FirstName = txtfrmChargeFirstName.Text.Trim();
            if (!dbx.getPerson(p))
            {
                p.PersonID = dbx.getNextNo("EP_PEOPLE", "EP_PERSONID");
                p.AccountID = a.AccountID;
                p.FirstName = txtfrmChargeFirstName.Text.Trim();
                p.LastName = txtfrmChargeLastName.Text.Trim();
                p.CardHolder = 0;
                p.LastChangedBy = a.LastChangedBy;
                p.DateLastChanged = a.DateLastChanged;
                rtn = dbx.updatePerson(p);
                if (!rtn.Equals("OK")) MessageBox.Show("Unable to add new account to EP_PEOPLE table. - " + rtn);
            }
        }

        /// <summary>
        /// Copies the card panel into ep. Both AcctNo and Account receive the full number, and the
        /// customer name falls back to the cardholder when both patient boxes are blank.
        /// </summary>
        private void setCardinfo()
        {
            ep.CardInfo.AcctNo = txtfrmChargeCardNumber.Text;
            ep.CardInfo.Account = txtfrmChargeCardNumber.Text;
            ep.CardInfo.Address = txtfrmChargeStreetAddress.Text.Trim();
            ep.CardInfo.CardType = txtfrmChargeCardType.Text.Trim();
            ep.CardInfo.FirstName = txtfrmChargeFirstName.Text.Trim();
            ep.CardInfo.LastName = txtfrmChargeLastName.Text.Trim();
            ep.CardInfo.ZIP = txtfrmChargeZipCode.Text.Trim();
            if ((txtfrmChargePatientFirstName.Text.Trim().Length + txtfrmChargePatientLastName.Text.Trim().Length) > 0)
            {
                ep.CardInfo.CustFirstName = txtfrmChargePatientFirstName.Text.Trim();
                ep.CardInfo.CustLastName = txtfrmChargePatientLastName.Text.Trim();
            }
            else
            {
                ep.CardInfo.CustFirstName = txtfrmChargeFirstName.Text.Trim();
                ep.CardInfo.CustLastName = txtfrmChargeLastName.Text.Trim();
            }
            ep.CardInfo.ReferenceID = txtfrmChargeRefNo.Text.Trim();
            ep.CardInfo.ExpDate = txtfrmChargeExpDate.Text.Trim();
        }

        /// <summary>
        /// Every check runs and each failure overwrites msg, so only the last failing message
        /// shows. For example, an amount of 0.5 together with a blank day count shows only the
        /// day-count message. The else-if pairs keep Convert from running on text isNumeric
        /// rejected.
        /// </summary>
        private bool validateGardaTroInputs(string typ)
        {
            string msg = "OK";
            if (typ.Equals("O") || typ.Equals("A"))
            {
                if (!ut.isNumeric(txtfrmChargeFromAmount.Text)) msg = "The Amount is not a numeric value.";
                else if (Convert.ToSingle(txtfrmChargeFromAmount.Text) < 1) msg = "Minimum GardaTro amount is $1.00.";
                if (txtfrmChargeFromAmount.Text.Trim().Length < 1) msg = "Enter an amount for the GardaTro consent.";
                if (!ut.isNumeric(txtfrmChargeNoDays.Text)) msg = "The number of days is not a numeric value.";
                else if (Convert.ToInt32(txtfrmChargeNoDays.Text) < 1) msg = "Must enter at least 1 day.";
                if (txtfrmChargeNoDays.Text.Trim().Length < 1) msg = "Enter the no of days for the GardaTro consent.";
            }
            else if (typ.Equals("F") || typ.Equals("V"))
            {
                if (!ut.isNumeric(txtfrmChargeTtlAmount.Text)) msg = "The amount is not a numeric value.";
                else if (Convert.ToSingle(txtfrmChargeTtlAmount.Text) < 1) msg = "Minimum Total Amount is $1.00.";
                if (txtfrmChargeTtlAmount.Text.Trim().Length < 1) msg = "Enter the total amount for the GardaTro consent.";
                if (!ut.isNumeric(txtfrmChargeNoPayments.Text)) msg = "The number of payments is not a numeric value.";
                else if (Convert.ToInt32(txtfrmChargeNoPayments.Text) < 1) msg = "Number of payments must be at least 1.";
                if (txtfrmChargeNoPayments.Text.Trim().Length < 1) msg = "Enter the number of payments for the GardaTro consent.";
                if (!ut.isNumeric(txtfrmChargePaymentAmount.Text)) msg = "The payment amount is not a numeric value.";
                if (txtfrmChargePaymentAmount.Text.Trim().Length < 1) msg = "Enter the payment amount for the GardaTro consent.";
                if (!ut.isNumeric(txtfrmChargeLastPayment.Text)) msg = "The last payment is not a numeric value.";
                if (txtfrmChargeLastPayment.Text.Trim().Length < 1) msg = "Enter the last payment for the GardaTro consent.";
                if (txtfrmChargePeriod.Text.Trim().Length < 1) msg = "Select a period for the GardaTro consent.";
            }
            if (msg.Equals("OK")) return true;
            else
            {
                MessageBox.Show(msg);
                return false;
            }

        }

        /// <summary>
        /// Validates, fills a new consent from the card or ACH panel, and saves it. An OK save
        /// clears the form, drops any initial payment and offers to print; any other text is shown
        /// as an error.
        /// </summary>
        private bool saveOneTimeSetup()
        {
            if (!validateGardaTroInputs("O")) return false;

            ep = new GardaTro(dbx, curMerchRec);
            if (chkCreditCard.Checked)
            {
                setCardinfo();
                ep.PaymentType = "C";
            }
            if (chkACH.Checked)
            {
                setCheckinfo();
                ep.PaymentType = "A";
                // ACH consents take their phone from the ACH panel by copying it into the shared
                // phone box first.
                txtfrmChargePhone.Text = txtACHPhone.Text;
            }
            // With min/max on, From is the minimum and To the maximum; otherwise From alone is the
            // maximum and the minimum is 0.
            if (flg.isMinMax)
            {
                ep.OneTime.MinAmount = Convert.ToSingle(txtfrmChargeFromAmount.Text);
                ep.OneTime.MaxAmount = Convert.ToSingle(txtfrmChargeToAmount.Text);
            }
            else
            {
                ep.OneTime.MinAmount = 0;
                ep.OneTime.MaxAmount = Convert.ToSingle(txtfrmChargeFromAmount.Text);
            }
            ep.OneTime.Days = Convert.ToInt32(txtfrmChargeNoDays.Text);
            ep.Merchrec = curMerchRec;
            ep.User = User;
            ep.Type = "O";
            // Dates are parsed from the pickers' text.
            ep.OneTime.StartDate = Convert.ToDateTime(txtfrmChargeStartDate.Text);
            ep.OneTime.EndDate = Convert.ToDateTime(txtfrmChargeEndDate.Text);
            ep.OneTime.Email = txtfrmChargeEmail.Text.Trim();
            ep.OneTime.Phone = txtfrmChargePhone.Text.Trim();
            ep.OneTime.ServiceDesc = txtfrmChargeServiceDesc.Text.Trim();
            string outp = ep.save();
            if (outp.Equals("OK"))
            {
                ut.ClearForm(frmCharge);
                turnOffInitialPayment();
                notifyConsent(ep, false);

            }
            else
            {
                MessageBox.Show(outp);
            }
            return true;
        }

        /// <summary>
        /// Mirrors saveOneTimeSetup, writing the Annual block and type A.
        /// </summary>
        private bool saveAnnualSetup()
        {
            if (!validateGardaTroInputs("A")) return false;

            ep = new GardaTro(dbx, curMerchRec);
            if (chkCreditCard.Checked)
            {
                setCardinfo();
                ep.PaymentType = "C";
            }
            if (chkACH.Checked)
            {
                setCheckinfo();
                ep.PaymentType = "A";
                txtfrmChargePhone.Text = txtACHPhone.Text;
            }
            if (flg.isMinMax)
            {
                ep.Annual.MinAmount = Convert.ToSingle(txtfrmChargeFromAmount.Text);
                ep.Annual.MaxAmount = Convert.ToSingle(txtfrmChargeToAmount.Text);
            }
            else
            {
                ep.Annual.MinAmount = 0;
                ep.Annual.MaxAmount = Convert.ToSingle(txtfrmChargeFromAmount.Text);
            }
            ep.Annual.Days = Convert.ToInt32(txtfrmChargeNoDays.Text);
            ep.Merchrec = curMerchRec;
            ep.User = User;
            ep.Type = "A";
            ep.Annual.StartDate = Convert.ToDateTime(txtfrmChargeStartDate.Text);
            ep.Annual.EndDate = Convert.ToDateTime(txtfrmChargeEndDate.Text);
            ep.Annual.Email = txtfrmChargeEmail.Text.Trim();
            ep.Annual.Phone = txtfrmChargePhone.Text.Trim();
            ep.Annual.ServiceDesc = txtfrmChargeServiceDesc.Text.Trim();
            string outp = ep.save();
            if (outp.Equals("OK"))
            {
                ut.ClearForm(frmCharge);
                turnOffInitialPayment();
                notifyConsent(ep, false);

            }
            else
            {
                MessageBox.Show(outp);
            }
            return true;
        }

        /// <summary>
        /// Used only after an ADKAD recurring save, and reuses the ep that save just stored. The
        /// annual maximum becomes the recurring total and the days come from GARDATRO_DAYS. After
        /// saving, the type is set to X so the notice and printout cover both consents.
        /// </summary>
        private void saveAutoAnnualSetup()
        {
            if (chkCreditCard.Checked)
            {
                setCardinfo();
                ep.PaymentType = "C";
            }
            if (chkACH.Checked)
            {
                setCheckinfo();
                ep.PaymentType = "A";
            }
            ep.Annual.MaxAmount = Convert.ToSingle(txtfrmChargeTtlAmount.Text);
            ep.Annual.Days = Convert.ToInt32(dbx.getSettingValue("GARDATRO_DAYS"));
            ep.Merchrec = curMerchRec;
            ep.User = User;
            ep.Type = "A";
            ep.Annual.StartDate = Convert.ToDateTime(txtfrmChargeStartDate.Text);
            // The annual end date is the start date plus GARDATRO_DAYS; for example, 365 days from
            // the first of January lands on the same date a year later, or one day earlier after a
            // leap day.
            ep.Annual.EndDate = ep.Annual.StartDate.AddDays(ep.Annual.Days);
            ep.Annual.Email = txtfrmChargeEmail.Text.Trim();
            ep.Annual.Phone = txtfrmChargePhone.Text.Trim();
            ep.Annual.ServiceDesc = txtfrmChargeServiceDesc.Text.Trim();
            string outp = ep.save();
            if (outp.Equals("OK"))
            {
                ut.ClearForm(frmCharge);
                turnOffInitialPayment();
                ep.Type = "X";
                notifyConsent(ep, true);

            }
            else
            {
                MessageBox.Show(outp);
            }
        }

        /// <summary>
        /// Reports the save using the type word for ep.Type and offers to print.
        /// </summary>
        private void notifyConsent(GardaTro ep, bool isCombo)
        {
            DialogResult result;
            result = MessageBox.Show(ut.consenttypeWord(ep.Type) + " consent successfully recorded.\n\nPrint consent form?", "Saved", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result.Equals(DialogResult.Yes)) printConsent(ep, isCombo, false);
        }

        /// <summary>
        /// Prints the consent form for ep. A combined print passes X as the form type, and
        /// printblank prints the form without the consent's details.
        /// </summary>
        private void printConsent(GardaTro ep, bool isCombo, bool printblank)
        {
            if (curMerchantLocID < 1) curMerchantLocID = 1;
            Receipt r = new Receipt(dbx, curMerchantLocID);
            // The Receipt created on the line above is replaced by this one, which holds the
            // consent's fields.
            r = getGardaTroReportInfo(ep);
            r.flgs = flg;
            if (isCombo)
            {
                if (!r.consent("X", ep.PaymentType, (1), printblank)) MessageBox.Show("Printer device failure.");
            }
            else
            {
                if (!r.consent(ep.Type, ep.PaymentType, (1), printblank)) MessageBox.Show("Printer device failure.");
            }
            r = null;
            ep = null;
        }

        /// <summary>
        /// Validates and saves a fixed recurring consent with its schedule. The grid must already
        /// hold NoPayments rows, built by txt_frmChargePeriod_SelectedIndexChanged. ADKAD then
        /// saves the matching annual consent, and otherwise it clears and offers to print.
        /// </summary>
        private bool saveRecurringSetup()
        {
            if (!validateGardaTroInputs("F")) return false;

            int nop = Convert.ToInt32(txtfrmChargeNoPayments.Text);
            ep = new GardaTro(dbx, curMerchRec, nop);
            if (chkCreditCard.Checked)
            {
                setCardinfo();
                ep.PaymentType = "C";
            }
            if (chkACH.Checked)
            {
                setCheckinfo();
                ep.PaymentType = "A";
                txtfrmChargePhone.Text = txtACHPhone.Text;
            }
            ep.Recurring.TotalAmount = Convert.ToSingle(txtfrmChargeTtlAmount.Text);
            ep.Recurring.NoPayments = nop;
            ep.Recurring.PaymentAmount = Convert.ToSingle(txtfrmChargePaymentAmount.Text);
            ep.Recurring.LastPayment = Convert.ToSingle(txtfrmChargeLastPayment.Text);
            // Same period rule as the schedule builder, so the saved period matches the dates
            // shown.
            ep.Recurring.Period = txtfrmChargePeriod.SelectedIndex + (1);
            ep.Merchrec = curMerchRec;
            ep.User = User;
            ep.Type = "F";
            ep.Recurring.StartDate = Convert.ToDateTime(txtfrmChargeStartDate.Text);
            ep.Recurring.EndDate = Convert.ToDateTime(txtfrmChargeEndDate.Text);
            ep.Recurring.Email = txtfrmChargeEmail.Text.Trim();
            ep.Recurring.Phone = txtfrmChargePhone.Text.Trim();
            ep.Recurring.ServiceDesc = txtfrmChargeServiceDesc.Text.Trim();
            // Each schedule entry takes its date and amount from the matching grid row. A grid
            // with fewer rows than the count throws here.
            for (int j = 0; j < nop; j++)
            {
                ep.Schedule[j] = new Schedule();
                ep.Schedule[j].PayDate = Convert.ToDateTime(grdfrmChargeSchedule.Rows[j].Cells[0].Value);
                ep.Schedule[j].PayAmount = Convert.ToSingle(grdfrmChargeSchedule.Rows[j].Cells[1].Value);
            }
            string outp = ep.save();
            if (outp.Equals("OK"))
            {
                // The ADKAD path keeps the form filled because saveAutoAnnualSetup reads the same
                // boxes.
                if (isADKAD)
                    saveAutoAnnualSetup();
                else
                {
                    ut.ClearForm(frmCharge);
                    turnOffInitialPayment();
                    notifyConsent(ep, false);
                }
            }
            else
            {
                MessageBox.Show(outp);
            }
            return true;
        }

        private bool saveVariableSetup()
        {
            if (!validateGardaTroInputs("V")) return false;

            int nop = Convert.ToInt32(txtfrmChargeNoPayments.Text);
            ep = new GardaTro(dbx, curMerchRec, nop);
            if (chkCreditCard.Checked)
            {
                setCardinfo();
                ep.PaymentType = "C";
            }
            if (chkACH.Checked)
            {
                setCheckinfo();
                ep.PaymentType = "A";
                txtfrmChargePhone.Text = txtACHPhone.Text;
            }
            ep.Recurring.NoPayments = nop;
            // For a variable schedule, the total-amount box is stored as the payment amount and as
            // the last payment, as calcPayments sets them; no total is set.
            ep.Recurring.PaymentAmount = Convert.ToSingle(txtfrmChargeTtlAmount.Text);
            ep.Recurring.LastPayment = ep.Recurring.PaymentAmount;
            ep.Recurring.Period = txtfrmChargePeriod.SelectedIndex + (1);
            ep.Merchrec = curMerchRec;
            ep.User = User;
            ep.Type = "V";
            ep.Recurring.StartDate = Convert.ToDateTime(txtfrmChargeStartDate.Text);
            ep.Recurring.EndDate = Convert.ToDateTime(txtfrmChargeEndDate.Text);
            ep.Recurring.Email = txtfrmChargeEmail.Text.Trim();
            ep.Recurring.Phone = txtfrmChargePhone.Text.Trim();
            ep.Recurring.ServiceDesc = txtfrmChargeServiceDesc.Text.Trim();
            // Variable amounts come from the grid, whose amount column is editable only in
            // variable mode.
            for (int j = 0; j < nop; j++)
            {
                ep.Schedule[j] = new Schedule();
                ep.Schedule[j].PayDate = Convert.ToDateTime(grdfrmChargeSchedule.Rows[j].Cells[0].Value);
                ep.Schedule[j].PayAmount = Convert.ToSingle(grdfrmChargeSchedule.Rows[j].Cells[1].Value);
            }
            string outp = ep.save();
            if (outp.Equals("OK"))
            {
                ut.ClearForm(frmCharge);
                turnOffInitialPayment();
                notifyConsent(ep, false);
            }
            else
            {
                MessageBox.Show(outp);
            }
            return true;
        }

        /// <summary>
        /// ACH-only variant of saveOneTimeSetup. It always reads the ACH panel and sets no
        /// PaymentType.
        /// </summary>
        private bool saveACHOneTimeSetup()
        {
            if (!validateGardaTroInputs("O")) return false;

            ep = new GardaTro(dbx, curMerchRec);
            setCheckinfo();
            if (flg.isMinMax)
            {
                ep.OneTime.MinAmount = Convert.ToSingle(txtfrmChargeFromAmount.Text);
                ep.OneTime.MaxAmount = Convert.ToSingle(txtfrmChargeToAmount.Text);
            }
            else
            {
                ep.OneTime.MinAmount = 0;
                ep.OneTime.MaxAmount = Convert.ToSingle(txtfrmChargeFromAmount.Text);
            }
            ep.OneTime.Days = Convert.ToInt32(txtfrmChargeNoDays.Text);
            ep.Merchrec = curMerchRec;
            ep.User = User;
            ep.Type = "O";
            ep.OneTime.StartDate = Convert.ToDateTime(txtfrmChargeStartDate.Text);
            ep.OneTime.EndDate = Convert.ToDateTime(txtfrmChargeEndDate.Text);
            ep.OneTime.Email = txtfrmChargeEmail.Text.Trim();
            ep.OneTime.Phone = txtfrmChargePhone.Text.Trim();
            ep.OneTime.ServiceDesc = txtfrmChargeServiceDesc.Text.Trim();
            string outp = ep.save();
            if (outp.Equals("OK"))
            {
                ut.ClearForm(frmCharge);
                turnOffInitialPayment();
                notifyConsent(ep, false);
            }
            else
            {
                MessageBox.Show(outp);
            }
            return true;
        }

        /// <summary>
        /// ACH-only variant of saveAnnualSetup.
        /// </summary>
        private bool saveACHAnnualSetup()
        {
            if (!validateGardaTroInputs("A")) return false;

            ep = new GardaTro(dbx, curMerchRec);
            setCheckinfo();
            if (flg.isMinMax)
            {
                ep.Annual.MinAmount = Convert.ToSingle(txtfrmChargeFromAmount.Text);
                ep.Annual.MaxAmount = Convert.ToSingle(txtfrmChargeToAmount.Text);
            }
            else
            {
                ep.Annual.MinAmount = 0;
                ep.Annual.MaxAmount = Convert.ToSingle(txtfrmChargeFromAmount.Text);
            }
            ep.Annual.Days = Convert.ToInt32(txtfrmChargeNoDays.Text);
            ep.Merchrec = curMerchRec;
            ep.User = User;
            ep.Type = "A";
            ep.Annual.StartDate = Convert.ToDateTime(txtfrmChargeStartDate.Text);
            ep.Annual.EndDate = Convert.ToDateTime(txtfrmChargeEndDate.Text);
            ep.Annual.Email = txtfrmChargeEmail.Text.Trim();
            ep.Annual.Phone = txtfrmChargePhone.Text.Trim();
            ep.Annual.ServiceDesc = txtfrmChargeServiceDesc.Text.Trim();
            string outp = ep.save();
            if (outp.Equals("OK"))
            {
                ut.ClearForm(frmCharge);
                turnOffInitialPayment();
                notifyConsent(ep, false);
            }
            else
            {
                MessageBox.Show(outp);
            }
            return true;
        }

        /// <summary>
        /// ACH-only variant of saveRecurringSetup, without the ADKAD annual step.
        /// </summary>
        private bool saveACHRecurringSetup()
        {
            if (!validateGardaTroInputs("F")) return false;

            int nop = Convert.ToInt32(txtfrmChargeNoPayments.Text);
            ep = new GardaTro(dbx, curMerchRec, nop);
            setCheckinfo();
            ep.Recurring.TotalAmount = Convert.ToSingle(txtfrmChargeTtlAmount.Text);
            ep.Recurring.NoPayments = nop;
            ep.Recurring.PaymentAmount = Convert.ToSingle(txtfrmChargePaymentAmount.Text);
            ep.Recurring.LastPayment = Convert.ToSingle(txtfrmChargeLastPayment.Text);
            ep.Recurring.Period = txtfrmChargePeriod.SelectedIndex + (1);
            ep.Merchrec = curMerchRec;
            ep.User = User;
            ep.Type = "F";
            ep.Recurring.StartDate = Convert.ToDateTime(txtfrmChargeStartDate.Text);
            ep.Recurring.EndDate = Convert.ToDateTime(txtfrmChargeEndDate.Text);
            ep.Recurring.Email = txtfrmChargeEmail.Text.Trim();
            ep.Recurring.Phone = txtfrmChargePhone.Text.Trim();
            ep.Recurring.ServiceDesc = txtfrmChargeServiceDesc.Text.Trim();
            for (int j = 0; j < nop; j++)
            {
                ep.Schedule[j] = new Schedule();
                ep.Schedule[j].PayDate = Convert.ToDateTime(grdfrmChargeSchedule.Rows[j].Cells[0].Value);
                ep.Schedule[j].PayAmount = Convert.ToSingle(grdfrmChargeSchedule.Rows[j].Cells[1].Value);
            }
            string outp = ep.save();
            if (outp.Equals("OK"))
            {
                ut.ClearForm(frmCharge);
                turnOffInitialPayment();
                notifyConsent(ep, false);
            }
            else
            {
                MessageBox.Show(outp);
            }
            return true;
        }

        /// <summary>
        /// ACH-only variable save. Every schedule row gets the total-amount box value rather than
        /// the grid's amount.
        /// </summary>
        private bool saveACHVariableSetup()
        {
            if (!validateGardaTroInputs("V")) return false;

            int nop = Convert.ToInt32(txtfrmChargeNoPayments.Text);
            ep = new GardaTro(dbx, curMerchRec, nop);
            setCheckinfo();
            ep.Recurring.NoPayments = nop;
            ep.Recurring.PaymentAmount = Convert.ToSingle(txtfrmChargeTtlAmount.Text);
            ep.Recurring.Period = txtfrmChargePeriod.SelectedIndex + (1);
            ep.Merchrec = curMerchRec;
            ep.User = User;
            ep.Type = "V";
            ep.Recurring.StartDate = Convert.ToDateTime(txtfrmChargeStartDate.Text);
            ep.Recurring.EndDate = Convert.ToDateTime(txtfrmChargeEndDate.Text);
            ep.Recurring.Email = txtfrmChargeEmail.Text.Trim();
            ep.Recurring.Phone = txtfrmChargePhone.Text.Trim();
            ep.Recurring.ServiceDesc = txtfrmChargeServiceDesc.Text.Trim();
            for (int j = 0; j < nop; j++)
            {
                ep.Schedule[j] = new Schedule();
                ep.Schedule[j].PayDate = Convert.ToDateTime(grdfrmChargeSchedule.Rows[j].Cells[0].Value);
                ep.Schedule[j].PayAmount = Convert.ToSingle(txtfrmChargeTtlAmount.Text);
            }
            string outp = ep.save();
            if (outp.Equals("OK"))
            {
                ut.ClearForm(frmCharge);
                turnOffInitialPayment();
                notifyConsent(ep, false);
            }
            else
            {
                MessageBox.Show(outp);
            }
            return true;
        }

        /// <summary>
        /// Copies the ACH panel into ep. The account type, number and routing number are joined
        /// into one string such as "C%12345%67890", the card type is "CK" and the expiry blank. The
        /// account-type index maps 0 to C, 1 to S and 2 to B, and anything else defaults to C.
        /// </summary>
        private void setCheckinfo()
        {
            string atyp = "";
            switch (txtACHAccountType.SelectedIndex)
            {
                case 0:
                    atyp = "C";
                    break;
                case 1:
                    atyp = "S";
                    break;
                case 2:
                    atyp = "B";
                    break;
                default:
                    atyp = "C";
                    break;
            }
            ep.CardInfo.AcctNo = txtACHAccountNumber.Text.Trim();
            ep.CardInfo.Account = atyp + "%" + txtACHAccountNumber.Text.Trim() + "%" + txtACHABA.Text.Trim();
            // The two street lines are joined with a space, so an empty second line leaves a
            // trailing space.
            ep.CardInfo.Address = txtACHStreetAddress1.Text.Trim() + " " + txtACHStreetAddress2.Text.Trim();
            ep.CardInfo.CardType = "CK";
            ep.CardInfo.FirstName = txtACHFirstName.Text.Trim();
            ep.CardInfo.LastName = txtACHLastName.Text.Trim();
            ep.CardInfo.ZIP = txtACHZipCode.Text.Trim();
            ep.CardInfo.CustFirstName = ep.CardInfo.FirstName;
            ep.CardInfo.CustLastName = ep.CardInfo.LastName;
            ep.CardInfo.ReferenceID = txtACHReference.Text.Trim();
            ep.CardInfo.ExpDate = "";
        }

        /// <summary>
        /// Uses a throwaway GardaTro only for calculation; nothing is saved.
        /// </summary>
        private void CalcPayment(int mode)
        {
            // Blank boxes count as 0. A non-numeric total stops with a message before anything
            // else, and the last payment is read only while its box is marked for adjustment. On
            // "OK" the boxes are rewritten from the computed values, and the schedule grid is
            // rebuilt either way.
            GardaTro e = new GardaTro(curMerchRec);
            e.Type = "R";
            if (txtfrmChargeTtlAmount.Text.Equals("")) e.Recurring.TotalAmount = (0);
            else if (!ut.isNumeric(txtfrmChargeTtlAmount.Text))
            {
                MessageBox.Show("Only enter a numeric value in this field.");
                return;
            }
            else e.Recurring.TotalAmount = Convert.ToSingle(txtfrmChargeTtlAmount.Text);
            if (txtfrmChargeNoPayments.Text.Equals("")) e.Recurring.NoPayments = (0);
            else e.Recurring.NoPayments = Convert.ToInt32(txtfrmChargeNoPayments.Text);
            if (txtfrmChargePaymentAmount.Text.Equals("")) e.Recurring.PaymentAmount = (0);
            else e.Recurring.PaymentAmount = Convert.ToSingle(txtfrmChargePaymentAmount.Text);
            e.Recurring.AdjustLastPayment = ckfrmChargeLastPayment.Checked;
            if (e.Recurring.AdjustLastPayment) e.Recurring.LastPayment = Convert.ToSingle(txtfrmChargeLastPayment.Text);
            string outp;
            // The mode number chooses how calcPayments splits the amounts: 1 from the Leave
            // handlers of the total, count and last payment, 2 from the payment amount.
            // curPaymentMode passes the current screen's mode string.
            outp = e.calcPayments(mode, curPaymentMode);
            if (!outp.Equals("OK"))
            {
                MessageBox.Show(outp);
            }
            else
            {
                txtfrmChargeTtlAmount.Text = e.Recurring.TotalAmount.ToString("f2");
                txtfrmChargeLastPayment.Text = e.Recurring.LastPayment.ToString("f2");
                txtfrmChargePaymentAmount.Text = e.Recurring.PaymentAmount.ToString("f2");
                txtfrmChargeNoPayments.Text = e.Recurring.NoPayments.ToString("f0");
            }
            e = null;
            txt_frmChargePeriod_SelectedIndexChanged();
        }

        /// <summary>
        /// "S" reruns the search with the current filters. Any other status loads up to 400
        /// consents of that status from dbx, trims the array to the returned count and fills the
        /// list the same way as a search.
        /// </summary>
        private void LoadGardaTros(string status)
        {
            if (status.Equals("S"))
            {
                btn_frmGardaTroSearch_Click();
            }
            else
            {
                EP_GardaTro[] e = new EP_GardaTro[400];
                string[] st = new string[15];
                int cnt = dbx.getGardaTro(status, e);
                Array.Resize(ref e, cnt);
                lvfrmGardaTro.Items.Clear();
                lastEPStatus = status;
                if (cnt > 0)
                {
                    for (int j = 0; j < cnt; j++)
                    {
                        st[0] = e[j].FirstName;
                        st[1] = e[j].LastName;
                        st[2] = e[j].ReferenceID;
                        st[3] = ut.consenttypeWord(e[j].ConsentType);
                        st[4] = e[j].AcctNo;
                        st[5] = ut.statusWord(e[j].Status);
                        st[6] = e[j].StartDate.ToString();
                        st[7] = e[j].EndDate.ToString();
                        // Unlike the search, the total here is shown without two-decimal
                        // formatting.
                        st[8] = e[j].TotalAmount.ToString();
                        st[9] = e[j].Days.ToString();
                        st[10] = e[j].NoPayments.ToString();
                        st[11] = e[j].AcctFirstName;
                        st[12] = e[j].AcctLastName;
                        st[13] = e[j].ServiceDesc;
                        st[14] = e[j].ConsentID.ToString();
                        lvfrmGardaTro.Items.Add(new ListViewItem(st));
                    }
                    Color bgcolor = new Color();
                    bgcolor = Color.LightGoldenrodYellow;
                    foreach (ListViewItem item in lvfrmGardaTro.Items)
                    {
                        if (item.Index % 2 == 0) item.BackColor = bgcolor;
                        else item.BackColor = Color.Transparent;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a card request from a stored consent. Account carries the full number that
        /// setCardinfo saved.
        /// </summary>
        private GenReqAuthCode updateEPAuthInfo(GardaTro ep)
        {
            GenReqAuthCode ac = new GenReqAuthCode();
            Verify v = new Verify(dbx);
            ac.MerchantNumber = curMerchSet.MERCH_INFO.MERCH_NO;
            ac.AccountNumber = ep.CardInfo.Account;
            ac.FirstName = ep.CardInfo.FirstName;
            ac.LastName = ep.CardInfo.LastName;
            ac.CardType = ep.CardInfo.CardType;
            ac.ExpirationDate = ep.CardInfo.ExpDate;
            // GardaTro charge amounts are replaced with the dialog amount after this.
            ac.Amount = txtfrmChargeAmount.Text.Replace(".", "");
            ac.PTAVSZip = ep.CardInfo.ZIP;
            ac.PTAVSAddress = ep.CardInfo.Address;
            ac.LocalTaxFlagID = "";
            ac.PTSCVDPI = "";

            return ac;
        }

        /// <summary>
        /// Builds the transaction for a consent charge. It takes the e-mail of the consent's type
        /// block and starts with status OPEN, which authorizeConsent checks after the charge.
        /// </summary>
        private Transaction updateEPAuthInfo2(GardaTro ep)
        {
            Transaction tr = new Transaction();
            tr.REF_ID = ep.CardInfo.ReferenceID;
            tr.CUST_LAST_NAME = ep.CardInfo.CustLastName;
            tr.CUST_FIRST_NAME = ep.CardInfo.CustFirstName;
            tr.MERCH_REC = curMerchRec;
            if (ep.Type.Equals("A"))
                tr.EMAIL = ep.Annual.Email;
            else if (ep.Type.Equals("O"))
                tr.EMAIL = ep.OneTime.Email;
            else if (ep.Type.Equals("F") || ep.Type.Equals("V"))
                tr.EMAIL = ep.Recurring.Email;
            tr.STATUS = "OPEN";
            return tr;

        }

        /// <summary>
        /// The detail window gets only the e-mail, medical, AVS and phone flags from the current
        /// flags; all others keep their defaults.
        /// </summary>
        private void LoadGardaTroDetails(int cnstid)
        {
            FieldFlags f = new FieldFlags();
            f.isEmail = flg.isEmail;
            f.isMedical = flg.isMedical;
            f.isPartialAVS = flg.isPartialAVS;
            f.isFullAVS = flg.isFullAVS;
            f.isPhone = flg.isPhone;
            GardaTroDetails ep = new GardaTroDetails(cnstid, curMerchRec, f, dbx);
            ep.Show();
        }

        /// <summary>
        /// Returns null when the consent ID is not found, which DetailGardaTroReport_Click reports.
        /// </summary>
        private Receipt getGardaTroReportInfo(int cnstid)
        {
            GardaTro e = new GardaTro(dbx, curMerchRec);
            if (!e.setGardaTro(cnstid)) return null;
            else return getGardaTroReportInfo(e);
        }

        /// <summary>
        /// Copies a consent's fields into a receipt for printing. The account shows as "x" plus its
        /// last four characters, so "1234567890123456" gives "x3456". Type X fills the annual block
        /// and then the recurring block, so the recurring dates, total, service and e-mail
        /// overwrite the annual ones.
        /// </summary>
        private Receipt getGardaTroReportInfo(GardaTro ep)
        {
            if (ep == null) return null;
            Receipt r = new Receipt(dbx, curMerchantLocID);
            r.CARDHOLDER = ep.CardInfo.FirstName + " " + ep.CardInfo.LastName;
            if (ep.CardInfo.AcctNo.Length >= 4) r.ACCT_LAST4 = "x" + ep.CardInfo.AcctNo.Substring(ep.CardInfo.AcctNo.Length - 4);
            r.CARD_TYPE = ep.CardInfo.CardType;
            r.CARD_EXP = ep.CardInfo.ExpDate;
            r.CUSTOMER = ep.CardInfo.CustFirstName + " " + ep.CardInfo.CustLastName;
            r.REF_ID = ep.CardInfo.ReferenceID;
            if (ep.Type.Equals("O"))
            {
                r.DAY_LIMIT = ep.OneTime.Days.ToString();
                r.END_DATE = ep.OneTime.EndDate.ToString();
                r.START_DATE = ep.OneTime.StartDate.ToString();
                r.MAX_AMOUNT = ep.OneTime.MaxAmount.ToString();
                r.SERVICE = ep.OneTime.ServiceDesc;
                r.EMAIL = ep.OneTime.Email;
            }
            if (ep.Type.ToString().Equals("A") || ep.Type.ToString().Equals("X"))
            {
                r.DAY_LIMIT = ep.Annual.Days.ToString();
                r.END_DATE = ep.Annual.EndDate.ToString();
                r.START_DATE = ep.Annual.StartDate.ToString();
                r.MAX_AMOUNT = ep.Annual.MaxAmount.ToString();
                r.SERVICE = ep.Annual.ServiceDesc;
                r.EMAIL = ep.Annual.Email;
            }
            if (ep.Type.Equals("F") || ep.Type.Equals("V") || ep.Type.Equals("X"))
            {
                r.PAYMENT_PERIOD = ep.getPeriod(ep.Recurring.Period);
                r.END_DATE = ep.Recurring.EndDate.ToString();
                r.START_DATE = ep.Recurring.StartDate.ToString();
                r.NO_PAYMENTS = ep.Recurring.NoPayments.ToString();
                r.MAX_AMOUNT = ep.Recurring.TotalAmount.ToString();
                r.PAYMENT_AMOUNT = ep.Recurring.PaymentAmount.ToString();
                r.LAST_PAYMENT = ep.Recurring.LastPayment.ToString();
                r.SERVICE = ep.Recurring.ServiceDesc;
                r.EMAIL = ep.Recurring.Email;
                // For recurring types the receipt amount is the total, the same value as
                // MAX_AMOUNT.
                r.AMOUNT = r.MAX_AMOUNT;
            }
            ep = null;
            return r;
        }
        #endregion
        #region Pin Pad Support

        /// <summary>
        /// Runs a swiped PIN-pad transaction. It needs an amount, sets up the pad from settings and
        /// waits for the customer. A credit choice goes out as a normal sale; a debit choice adds
        /// any cash back and, if accepted, sends a debit request. It returns true once the pad has
        /// run, and false only for a blank amount.
        /// </summary>
        private bool processDebit()
        {
            bool rtn = false;
            double Amount = 0f;
            pinpadused = true;
            if (!txtfrmChargeAmount.Text.Equals(""))
            {
                Amount = Convert.ToDouble(txtfrmChargeAmount.Text);
            }
            else
            {
                MessageBox.Show("Please Enter an amount.");
                return rtn;
            }

            isDebit = true;
            pp = new PinPad();
            pp.port = dbx.getSettingValue("PINPAD_PORT");
            pp.initializePort();
            if (dbx.getSettingValue("ALLOW_CASHBACK").ToUpper().Equals("TRUE")) pp.isCashBackAllowed = true;
            else pp.isCashBackAllowed = false;
            // Cash-back options are converted with Convert.ToInt32, so each setting must hold a
            // whole number.
            pp.CashBack_Opt_1 = Convert.ToInt32(dbx.getSettingValue("CASHBACK_AMOUNT_1"));
            pp.CashBack_Opt_2 = Convert.ToInt32(dbx.getSettingValue("CASHBACK_AMOUNT_2"));
            pp.CashBack_Opt_3 = Convert.ToInt32(dbx.getSettingValue("CASHBACK_AMOUNT_3"));
            pp.StartTransaction(txtfrmChargeCardNumber.Text, Amount.ToString("0.00"));

            // Polls pp.isDone until it turns true; the calling thread does no other work
            // meanwhile.
            while (!pp.isDone) { }
            if (pp.isCredit) // Processing a Credit with Debit Card
            {
                GenReqAuthCode ac = new GenReqAuthCode();
                Transaction tr = new Transaction();
                ac = updateAuthInfo();
                tr = updateAuthInfo2();
                string rtn2 = AuthorizeCharge(ac, tr, "S");
                // A credit choice is approved when "APPROV" appears, compared case-sensitively
                // here. The pad is then told approved or cancelled so the customer sees the
                // result.
                if (rtn2.Contains("APPROV"))
                {
                    AuthorizeResponse(rtn2, ac, tr, true);
                    pp.NotifyApproved();
                }
                else
                {
                    AuthorizeResponse(rtn2, ac, tr, false);
                    pp.NotifyCancelled();
                }

                pp.Dispose();
                pp = null;
                ac = null;
                tr = null;
                rtn = true;
                return rtn;
            }

            if (pp.isDebit)
            {
                GenDebitReqCode ac = new GenDebitReqCode();
                Transaction tr = new Transaction();
                // Cash back is added to the amount box before the request is built, so 20.00 with
                // 5 cash back becomes "25.00".
                txtfrmChargeAmount.Text = (Convert.ToDouble(txtfrmChargeAmount.Text) + Convert.ToDouble(pp.CashBack_Amount)).ToString("f2");
                if (pp.isAccepted)
                {
                    Debit d = new Debit();
                    d.init(curMerchRec);
                    ac = updateDebitInfo();
                    tr = updateAuthInfo2();
                    string rtn2 = d.set(ac);
                    // The debit path draws its own batch and sequence numbers in updateDebitInfo
                    // and reports through the DEBIT overload of AuthorizeResponse.
                    string rsp = d.send(dbx.getNextBatchNumber(), tr);
                    AuthorizeResponse("DEBIT", rsp, tr);
                    if (rsp.ToUpper().Contains("APPRO"))
                    {
                        pp.NotifyApproved();
                    }
                    else
                    {
                        pp.NotifyCancelled();
                    }
                    d.dispose();
                    d = null;
                    tr = null;
                }
                else
                {
                    pp.NotifyCancelled();
                }
                pp.Dispose();
                ac = null;
            }
            pp = null;
            rtn = true;
            return rtn;
        }

        /// <summary>
        /// Builds the debit request. It draws the next batch and sequence numbers itself, uses the
        /// account number captured at swipe time, and copies the key serial number, encrypted PIN
        /// block and cash back from the pad. It must run while pp is still open.
        /// </summary>
        private GenDebitReqCode updateDebitInfo()
        {
            GenDebitReqCode ac = new GenDebitReqCode();
            ac.MerchantNumber = curMerchSet.MERCH_INFO.MERCH_NO;
            curBatchNo = dbx.getNextBatchNumber();
            curSeqNo = dbx.getNextSeqNumber(curBatchNo);
            ac.TransactionSeqNumber = curSeqNo.ToString("000");
            ac.AccountNumber = curCardNumber;
            ac.FirstName = txtfrmChargeFirstName.Text;
            ac.LastName = txtfrmChargeLastName.Text;
            ac.ExpirationDate = txtfrmChargeExpDate.Text;
            ac.Amount = txtfrmChargeAmount.Text.Replace(".", "");
            ac.Track2 = cs.Track2;
            ac.KSN = pp.KSN;
            ac.EncryptedPinBlock = pp.PinBlock;
            ac.CashBack = pp.CashBack_Amount.ToString("f2");

            return ac;
        }

        /// <summary>
        /// Clears the pad only if a transaction used it since the last reset, then disposes it and
        /// resets the flag.
        /// </summary>
        private void resetPinPad()
        {
            if (pinpadused)
            {
                pp = new PinPad();
                pp.port = dbx.getSettingValue("PINPAD_PORT");
                pp.initializePort();
                pp.Clear();
                pp.Dispose();
                pp = null;
                pinpadused = false;
            }
        }

        /// <summary>
        /// Clears the pad, shows an approved message on a fresh connection and marks the pad as
        /// used, so the next card entry clears it again.
        /// </summary>
        private void pinpadApproved()
        {
            resetPinPad();

            pp = new PinPad();
            pp.port = dbx.getSettingValue("PINPAD_PORT");
            pp.initializePort();
            pp.NotifyApproved();
            pp.Dispose();
            pp = null;
            pinpadused = true;
        }

        /// <summary>
        /// Opens the pad and shows a cancelled message, leaving pinpadused as it was.
        /// </summary>
        private void pinpadCancelled()
        {
            pp = new PinPad();
            pp.port = dbx.getSettingValue("PINPAD_PORT");
            pp.initializePort();
            pp.NotifyCancelled();
            pp.Dispose();
            pp = null;

        }

        #endregion

        #region CVV and AVS messages

        /// <summary>
        /// True only for "N", the same code AuthorizeResponse tests inline before voiding.
        /// </summary>
        private bool isVoidAVS(string avs)
        {
            bool rtn = avs.Equals("N");
            return rtn;
        }

        #endregion

    }
}
