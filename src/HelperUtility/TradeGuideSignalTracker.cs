/*
 * Builds a docked window that tracks trade-guide signals, and its constructor prepares everything
 * before the window is shown. It registers itself on the shared broadcast converter object and
 * reads that object's exchange data. It fills lookup lists and an alias dictionary from the string
 * resource table, styles four popup notifiers and the grid menus, and builds per-user settings
 * file paths. Last it creates one or two in-memory DataTables with composite primary keys. Steps
 * run in a fixed order inside one try block, so if one step throws, every later step is skipped
 * and the fields they set keep their initial values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using HelperUtility.Properties;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
  public partial class TradeGuideSignalTracker : DockContent
  {
    /// <summary>
    /// Seven strings looked up by integer key in the resource table when the instance is created;
    /// nothing in this code adds to or removes from the list.
    /// </summary>
    private List<string> closedStatuses = new List<string>()
    {
      StringResources.Strings.GetString(43914),
      StringResources.Strings.GetString(83896),
      StringResources.Strings.GetString(83956),
      StringResources.Strings.GetString(110018),
      StringResources.Strings.GetString(110046),
      StringResources.Strings.GetString(110074),
      StringResources.Strings.GetString(110110)
    };
    /// <summary>
    /// This list and the other char/int tuple lists below start empty and are not filled in the
    /// constructor.
    /// </summary>
    private List<Tuple<char, int>> letterCounts = new List<Tuple<char, int>>();
    private List<Tuple<char, int>> letterIndexes = new List<Tuple<char, int>>();
    private List<Tuple<char, int>> keyStrokes = new List<Tuple<char, int>>();
    private List<Tuple<char, int>> patternTokens = new List<Tuple<char, int>>();
    private List<Tuple<char, int>> checkpoints = new List<Tuple<char, int>>();
    private List<char> separators = new List<char>();
    private List<Tuple<char, int>> matchTokens = new List<Tuple<char, int>>();
    /// <summary>
    /// Two-element array whose slots start as the null character '\0'; nothing here assigns them.
    /// </summary>
    private char[] delimiters = new char[2];
    /// <summary>
    /// The four notifiers are distinguished only by the bitmap and content rectangle the
    /// constructor gives each: green, red and white boxes with white content colour, and a yellow
    /// box with black colour.
    /// </summary>
    private FrmTaskbarNotifier notifierTop = new FrmTaskbarNotifier();
    private FrmTaskbarNotifier notifierBottom = new FrmTaskbarNotifier();
    private FrmTaskbarNotifier notifierLeft = new FrmTaskbarNotifier();
    private FrmTaskbarNotifier generalNotifier = new FrmTaskbarNotifier();
    private List<Tuple<string, string>> nameAliases = new List<Tuple<string, string>>();
    /// <summary>
    /// Empty list of six-part tuples, three chars, an int and two DateTimes; the constructor does
    /// not fill it.
    /// </summary>
    private List<Tuple<char, char, char, int, DateTime, DateTime>> tradeWindows = new List<Tuple<char, char, char, int, DateTime, DateTime>>();
    private double baseRate = 0.1;
    private Dictionary<string, string> settingsMap = new Dictionary<string, string>();
    /// <summary>
    /// Three resource strings; the same three keys also appear in actionNames, so both lists hold
    /// equal strings.
    /// </summary>
    private List<string> pendingNames = new List<string>()
    {
      StringResources.Strings.GetString(95774),
      StringResources.Strings.GetString(95754),
      StringResources.Strings.GetString(161328)
    };
    private List<string> historyItems = new List<string>()
    {
      StringResources.Strings.GetString(161346)
    };
    /// <summary>
    /// Both client-code fields start as empty strings rather than null.
    /// </summary>
    private string currentClientCode = "";
    private string currentClientCode2 = "";
    private List<string> exclusionList = new List<string>()
    {
      StringResources.Strings.GetString(161376),
      StringResources.Strings.GetString(161396),
      StringResources.Strings.GetString(161418),
      StringResources.Strings.GetString(161450),
      StringResources.Strings.GetString(6364)
    };
    private List<string> cashTypeLabels = new List<string>()
    {
      StringResources.Strings.GetString(47756),
      StringResources.Strings.GetString(161486),
      StringResources.Strings.GetString(161512)
    };
    private List<string> columnHeaders = new List<string>()
    {
      StringResources.Strings.GetString(161542),
      StringResources.Strings.GetString(161560),
      StringResources.Strings.GetString(161572)
    };
    private List<string> columnNames = new List<string>()
    {
      StringResources.Strings.GetString(161582),
      StringResources.Strings.GetString(161608),
      StringResources.Strings.GetString(161626)
    };
    private List<string> executionTypeNames = new List<string>()
    {
      StringResources.Strings.GetString(161640),
      StringResources.Strings.GetString(161648),
      StringResources.Strings.GetString(161674)
    };
    /// <summary>
    /// Uses the same two keys as the first two entries of executionTypeNames, so this list equals
    /// that list without its third item.
    /// </summary>
    private List<string> outputLines = new List<string>()
    {
      StringResources.Strings.GetString(161640),
      StringResources.Strings.GetString(161648)
    };
    /// <summary>
    /// Its five keys repeat those of historyItems and pendingNames, so this list is the union of
    /// those two lists.
    /// </summary>
    private List<string> actionNames = new List<string>()
    {
      StringResources.Strings.GetString(161346),
      StringResources.Strings.GetString(161698),
      StringResources.Strings.GetString(161328),
      StringResources.Strings.GetString(95754),
      StringResources.Strings.GetString(95774)
    };
    /// <summary>
    /// Holds the first and third entries of exclusionList, looked up by the same keys.
    /// </summary>
    private List<string> errorMessages = new List<string>()
    {
      StringResources.Strings.GetString(161376),
      StringResources.Strings.GetString(161418)
    };
    private Dictionary<string, string> displayNames = new Dictionary<string, string>();
    private string filterCondition = "";
    /// <summary>
    /// A BindingList raises ListChanged events, so a control bound to it sees added or removed
    /// pairs without being rebound.
    /// </summary>
    private BindingList<KeyValuePair<string, byte>> flagBindings = new BindingList<KeyValuePair<string, byte>>();
    /// <summary>
    /// Filled with 33 pairs in the constructor; several keys share one value, so lookups are
    /// many-to-one.
    /// </summary>
    private Dictionary<string, string> symbolAliases = new Dictionary<string, string>();
    private List<string> watchList = new List<string>()
    {
      StringResources.Strings.GetString(161728),
      StringResources.Strings.GetString(161736)
    };
    private List<string> recentSymbols = new List<string>()
    {
      StringResources.Strings.GetString(161744),
      StringResources.Strings.GetString(161752)
    };
    private List<string> blockedSymbols = new List<string>()
    {
      StringResources.Strings.GetString(161760),
      StringResources.Strings.GetString(1408)
    };
    private List<string> tagNames = new List<string>()
    {
      StringResources.Strings.GetString(161768),
      StringResources.Strings.GetString(161778),
      StringResources.Strings.GetString(161788),
      StringResources.Strings.GetString(161798),
      StringResources.Strings.GetString(161808),
      StringResources.Strings.GetString(161818)
    };
    private float[] lastRates = new float[2];
    /// <summary>
    /// Eight separate signal lists, all empty at construction; being BindingLists, grids bound to
    /// them refresh as items change.
    /// </summary>
    private BindingList<TGSSignalBase> activeSignals = new BindingList<TGSSignalBase>();
    private BindingList<TGSSignalBase> allSignals = new BindingList<TGSSignalBase>();
    private BindingList<TGSSignalBase> closedSignals = new BindingList<TGSSignalBase>();
    private BindingList<TGSSignalBase> alertSignals = new BindingList<TGSSignalBase>();
    private BindingList<TGSSignalBase> fourthSignals = new BindingList<TGSSignalBase>();
    private BindingList<TGSSignalBase> fifthSignals = new BindingList<TGSSignalBase>();
    private BindingList<TGSSignalBase> queuedSignals = new BindingList<TGSSignalBase>();
    private BindingList<TGSSignalBase> archivedSignals = new BindingList<TGSSignalBase>();
    private bool isFirstLoad = true;
    private List<string> hiddenColumns = new List<string>();
    private List<string> customizedColumns = new List<string>();
    /// <summary>
    /// Four resource strings that are the initial set of selected columns, while the hidden and
    /// customized lists start empty.
    /// </summary>
    private List<string> selectedColumns = new List<string>()
    {
      StringResources.Strings.GetString(6746),
      StringResources.Strings.GetString(43972),
      StringResources.Strings.GetString(6782),
      StringResources.Strings.GetString(43950)
    };
    /// <summary>
    /// Set from the constructor argument before anything else reads it; the exchange-data array
    /// below is taken from it.
    /// </summary>
    private BroadCastConverterObj broadCastConverter;
    private Dictionary<string, TGSHelper.StockSelection> stockSelections;
    private ExchDataForIQS[] exchangeData;
    private SaveTGSClientStockSelection[] clientSelections;
    private Threading threadManager;
    /// <summary>
    /// The string fields from here to connectionState are all assigned file paths in the
    /// constructor, whatever their names suggest.
    /// </summary>
    private string filePath;
    private string dateFormat;
    private string tooltipText;
    private bool isExpanded;
    private string gridViewLayoutPath;
    private string lastError;
    private string lastSymbol;
    private string fourthGridLayoutPath;
    private string connectionState;
    /// <summary>
    /// Built in the constructor with four columns and a three-column key.
    /// </summary>
    private DataTable signalTable;
    /// <summary>
    /// Created only when the converter's CallLimitedIntraProperty is false; otherwise it stays
    /// null.
    /// </summary>
    private DataTable masterSheet;
    /// <summary>
    /// Four button editors created with default settings; nothing in the constructor configures
    /// them.
    /// </summary>
    private RepositoryItemButtonEdit repositoryButtonOpen = new RepositoryItemButtonEdit();
    private RepositoryItemButtonEdit repositoryButtonClose = new RepositoryItemButtonEdit();
    private RepositoryItemButtonEdit repositoryButtonDelete = new RepositoryItemButtonEdit();
    private RepositoryItemButtonEdit repositoryButtonEdit = new RepositoryItemButtonEdit();
    private MyParser ObjMyParser;
    /// <summary>
    /// Maps a string key to a Panel; it starts empty here.
    /// </summary>
    private Dictionary<string, Panel> prdList = new Dictionary<string, Panel>();
    private List<Splitter> splitters = new List<Splitter>();
    /// <summary>
    /// Starts at -1, which is not a valid index into any list.
    /// </summary>
    private int pendingMenuIndex = -1;
    private TGSHelper signalHelper;
    private bool isSorting = true;
    /// <summary>
    /// scrollPosition takes the primary screen's working-area width and hitCount its height, read
    /// once when the instance is built; later display changes do not update them.
    /// </summary>
    private int scrollPosition = Screen.PrimaryScreen.WorkingArea.Width;
    private int hitCount = Screen.PrimaryScreen.WorkingArea.Height;
    private int pageIndex = 15;
    private int maxRows = 10;
    private int rowCount = 10;
    private string currentSymbol = "";
    private string lastMessage = "";
    private string baseUrl = "";

    /// <summary>
    /// Takes the converter that owns shared session data, registers this window on it and builds
    /// all internal state. It returns normally even when a step fails, because the whole body is
    /// inside one try block.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TradeGuideSignalTracker(BroadCastConverterObj BCastObj)
    {
      // Steps after a throwing one are skipped, so fields such as masterSheet, ObjMyParser and
      // signalHelper can be left null.
      try
      {
        // Must come first, because later steps style and toggle designer controls such as
        // gridContextMenu, menuUndo and btnNext.
        this.InitializeComponent();
        this.broadCastConverter = BCastObj;
        this.SetToolTip();
        // Reading ExchData dereferences the argument, so a null converter already throws at this
        // point (or on the line above), and the rest of the constructor is skipped.
        this.exchangeData = this.broadCastConverter.ExchData;
        this.threadManager = new Threading(1);
        this.ApplyThemeColors();
        this.gridScrollSelect();
        // Stores a back-reference to this window on the shared converter, so code holding the
        // converter can reach this instance.
        this.broadCastConverter.TradeGuideSignalTracker_Instance = this;
        // Adds each character of one resource string as its own separator, so a string of n
        // characters adds n entries.
        this.separators.AddRange(StringResources.Strings.GetString(161828).ToCharArray());
        // Forces creation of the form's window handle before it is shown. The loop then does the
        // same for each direct child in Controls; nested controls are reached only if
        // EnsureHandleCreated handles them itself.
        this.CreateHandle();
        for (int index = 0; index < this.Controls.Count; ++index)
          this.EnsureHandleCreated(this.Controls[index]);
        // Dictionary.Add throws ArgumentException on a repeated key, so if two of these key
        // lookups returned the same string, the remaining aliases and all later setup would be
        // skipped. Values may repeat: four keys below share one value.
        this.symbolAliases.Add(StringResources.Strings.GetString(21450), StringResources.Strings.GetString(161960));
        this.symbolAliases.Add(StringResources.Strings.GetString(161978), StringResources.Strings.GetString(162002));
        this.symbolAliases.Add(StringResources.Strings.GetString(59672), StringResources.Strings.GetString(162028));
        this.symbolAliases.Add(StringResources.Strings.GetString(59712), StringResources.Strings.GetString(162054));
        this.symbolAliases.Add(StringResources.Strings.GetString(59732), StringResources.Strings.GetString(162076));
        this.symbolAliases.Add(StringResources.Strings.GetString(59794), StringResources.Strings.GetString(162088));
        this.symbolAliases.Add(StringResources.Strings.GetString(59816), StringResources.Strings.GetString(162112));
        this.symbolAliases.Add(StringResources.Strings.GetString(59846), StringResources.Strings.GetString(162144));
        this.symbolAliases.Add(StringResources.Strings.GetString(59868), StringResources.Strings.GetString(162168));
        this.symbolAliases.Add(StringResources.Strings.GetString(59892), StringResources.Strings.GetString(162194));
        this.symbolAliases.Add(StringResources.Strings.GetString(99250), StringResources.Strings.GetString(162228));
        this.symbolAliases.Add(StringResources.Strings.GetString(60050), StringResources.Strings.GetString(162246));
        this.symbolAliases.Add(StringResources.Strings.GetString(60084), StringResources.Strings.GetString(162282));
        this.symbolAliases.Add(StringResources.Strings.GetString(59924), StringResources.Strings.GetString(162316));
        this.symbolAliases.Add(StringResources.Strings.GetString(40598), StringResources.Strings.GetString(162344));
        this.symbolAliases.Add(StringResources.Strings.GetString(99400), StringResources.Strings.GetString(162358));
        this.symbolAliases.Add(StringResources.Strings.GetString(162382), StringResources.Strings.GetString(162396));
        this.symbolAliases.Add(StringResources.Strings.GetString(162412), StringResources.Strings.GetString(162434));
        this.symbolAliases.Add(StringResources.Strings.GetString(162458), StringResources.Strings.GetString(162478));
        this.symbolAliases.Add(StringResources.Strings.GetString(162500), StringResources.Strings.GetString(162520));
        this.symbolAliases.Add(StringResources.Strings.GetString(99366), StringResources.Strings.GetString(162544));
        this.symbolAliases.Add(StringResources.Strings.GetString(99426), StringResources.Strings.GetString(162580));
        this.symbolAliases.Add(StringResources.Strings.GetString(162606), StringResources.Strings.GetString(162630));
        this.symbolAliases.Add(StringResources.Strings.GetString(162656), StringResources.Strings.GetString(162630));
        this.symbolAliases.Add(StringResources.Strings.GetString(162684), StringResources.Strings.GetString(162630));
        this.symbolAliases.Add(StringResources.Strings.GetString(162720), StringResources.Strings.GetString(162630));
        this.symbolAliases.Add(StringResources.Strings.GetString(59984), StringResources.Strings.GetString(162754));
        this.symbolAliases.Add(StringResources.Strings.GetString(60004), StringResources.Strings.GetString(162776));
        this.symbolAliases.Add(StringResources.Strings.GetString(60024), StringResources.Strings.GetString(162798));
        this.symbolAliases.Add(StringResources.Strings.GetString(99450), StringResources.Strings.GetString(162826));
        this.symbolAliases.Add(StringResources.Strings.GetString(40632), StringResources.Strings.GetString(162856));
        this.symbolAliases.Add(StringResources.Strings.GetString(160512), StringResources.Strings.GetString(162874));
        this.symbolAliases.Add(StringResources.Strings.GetString(40648), StringResources.Strings.GetString(162894));
        // Passes this window, the current stockSelections field and the converter to the settings
        // form.
        this.frmSetting = new FrmSetting(this, this.stockSelections, this.broadCastConverter);
        this.InitializePanels();
        this.dttblini();
        CheckForIllegalCrossThreadCalls = false;
        // Each notifier gets its background image and a content rectangle at offset (x, y) inside
        // it. The first three use a 400 by 100 area and the general one a 480 by 72 area with
        // black text.
        this.notifierTop.SetBackgroundBitmap(Resources.Green_dialogue_box, Color.White);
        this.notifierTop.ContentRectangle = new Rectangle(15, 12, 400, 100);
        this.notifierBottom.SetBackgroundBitmap(Resources.Red_dialogue_box, Color.White);
        this.notifierBottom.ContentRectangle = new Rectangle(15, 12, 400, 100);
        this.notifierLeft.SetBackgroundBitmap(Resources.white_dialogue_box, Color.White);
        this.notifierLeft.ContentRectangle = new Rectangle(3, 12, 400, 100);
        this.generalNotifier.SetBackgroundBitmap(Resources.Yellow_alert_box, Color.Black);
        this.generalNotifier.ContentRectangle = new Rectangle(5, 5, 480, 72);
        this.generalNotifier.NormalContentColor = Color.Black;
        // Starts with an empty dictionary and a zero-length array, so code reading these later
        // finds no entries instead of null.
        this.stockSelections = new Dictionary<string, TGSHelper.StockSelection>();
        this.clientSelections = new SaveTGSClientStockSelection[0];
        // The undo item's dropdown is a separate control from the context menu, so it gets the
        // same colours and font set separately.
        this.gridContextMenu.BackColor = Constants.MODULE_BACK_COLOR;
        this.gridContextMenu.ForeColor = Constants.MODULE_FORE_COLOR;
        this.gridContextMenu.Font = Constants.FONT_TYPE;
        this.menuUndo.DropDown.BackColor = Constants.MODULE_BACK_COLOR;
        this.menuUndo.DropDown.ForeColor = Constants.MODULE_FORE_COLOR;
        this.menuUndo.DropDown.Font = Constants.FONT_TYPE;
        // Both paths are SettingPath + LoggedinUser + a fixed suffix, so each logged-in user gets
        // separate files.
        this.filePath = BroadCastConverterObj.SettingPath + this.broadCastConverter.LoggedinUser + StringResources.Strings.GetString(162914);
        this.dateFormat = BroadCastConverterObj.SettingPath + this.broadCastConverter.LoggedinUser + StringResources.Strings.GetString(162952);
        TradeGuideSignalTracker signalTracker = this;
        // Built once from BinPath, a fixed name, today's date formatted with a resource format
        // string, and a suffix. A window left open past midnight keeps the earlier date in this
        // path.
        string str1 = BroadCastConverterObj.BinPath + StringResources.Strings.GetString(162992) + DateTime.Today.ToString(StringResources.Strings.GetString(6386)) + StringResources.Strings.GetString(103852);
        signalTracker.tooltipText = str1;
        this.isExpanded = false;
        // The certificate flag selects one of two suffix sets for the five per-user paths. Both
        // sets sit under SettingPath and the user name, so the two modes keep separate layout and
        // state files.
        if (this.broadCastConverter.SubscriptionStatus.HasSBCertificate)
        {
          this.gridViewLayoutPath = BroadCastConverterObj.SettingPath + this.broadCastConverter.LoggedinUser + StringResources.Strings.GetString(163044);
          this.lastError = BroadCastConverterObj.SettingPath + this.broadCastConverter.LoggedinUser + StringResources.Strings.GetString(163092);
          this.lastSymbol = BroadCastConverterObj.SettingPath + this.broadCastConverter.LoggedinUser + StringResources.Strings.GetString(163140);
          this.fourthGridLayoutPath = BroadCastConverterObj.SettingPath + this.broadCastConverter.LoggedinUser + StringResources.Strings.GetString(163188);
          this.connectionState = BroadCastConverterObj.SettingPath + this.broadCastConverter.LoggedinUser + StringResources.Strings.GetString(163236);
        }
        else
        {
          this.gridViewLayoutPath = BroadCastConverterObj.SettingPath + this.broadCastConverter.LoggedinUser + StringResources.Strings.GetString(163284);
          this.lastError = BroadCastConverterObj.SettingPath + this.broadCastConverter.LoggedinUser + StringResources.Strings.GetString(163332);
          this.lastSymbol = BroadCastConverterObj.SettingPath + this.broadCastConverter.LoggedinUser + StringResources.Strings.GetString(163380);
          this.fourthGridLayoutPath = BroadCastConverterObj.SettingPath + this.broadCastConverter.LoggedinUser + StringResources.Strings.GetString(163428);
          this.connectionState = BroadCastConverterObj.SettingPath + this.broadCastConverter.LoggedinUser + StringResources.Strings.GetString(163476);
        }
        this.PopulateSignalGrid();
        this.signalTable = new DataTable();
        // Four columns typed char, int, char and string; the string column is the only one outside
        // the key set next.
        this.signalTable.Columns.AddRange(new DataColumn[4]
        {
          new DataColumn(StringResources.Strings.GetString(40598), typeof (char)),
          new DataColumn(StringResources.Strings.GetString(40610), typeof (int)),
          new DataColumn(StringResources.Strings.GetString(21450), typeof (char)),
          new DataColumn(StringResources.Strings.GetString(161122), typeof (string))
        });
        // Key of the first three columns. Adding ('A', 5, 'B', "x") and then ('A', 5, 'B', "y")
        // throws ConstraintException on the second row, and Rows.Find can fetch a row by those
        // three values alone.
        this.signalTable.PrimaryKey = new DataColumn[3]
        {
          this.signalTable.Columns[StringResources.Strings.GetString(40598)],
          this.signalTable.Columns[StringResources.Strings.GetString(40610)],
          this.signalTable.Columns[StringResources.Strings.GetString(21450)]
        };
        this.signalTable.Rows.Clear();
        // The Next button is shown exactly when masterSheet is built, since both depend on the
        // same flag being false.
        this.btnNext.Visible = !this.broadCastConverter.CallLimitedIntraProperty;
        if (!this.broadCastConverter.CallLimitedIntraProperty)
        {
          // Seven columns mixing char, int, byte and string types, keyed by five of them.
          this.masterSheet = new DataTable();
          this.masterSheet.Columns.AddRange(new DataColumn[7]
          {
            new DataColumn(StringResources.Strings.GetString(40598), typeof (char)),
            new DataColumn(StringResources.Strings.GetString(40610), typeof (int)),
            new DataColumn(StringResources.Strings.GetString(62728), typeof (byte)),
            new DataColumn(StringResources.Strings.GetString(21450), typeof (char)),
            new DataColumn(StringResources.Strings.GetString(99266), typeof (int)),
            new DataColumn(StringResources.Strings.GetString(99288), typeof (int)),
            new DataColumn(StringResources.Strings.GetString(161122), typeof (string))
          });
          // Five of the seven columns form the key. The int column 99288 and the string 161122 are
          // outside it, so rows that differ only in those columns count as duplicates.
          this.masterSheet.PrimaryKey = new DataColumn[5]
          {
            this.masterSheet.Columns[StringResources.Strings.GetString(40598)],
            this.masterSheet.Columns[StringResources.Strings.GetString(40610)],
            this.masterSheet.Columns[StringResources.Strings.GetString(62728)],
            this.masterSheet.Columns[StringResources.Strings.GetString(21450)],
            this.masterSheet.Columns[StringResources.Strings.GetString(99266)]
          };
          this.masterSheet.Rows.Clear();
        }
        // The parser and the helper are created last, so any earlier failure leaves both null.
        this.ObjMyParser = new MyParser();
        this.signalHelper = new TGSHelper(BCastObj);
      }
      catch (Exception ex)
      {
        // The exception is logged and swallowed, so the caller gets a window that may be only
        // partly set up.
        IntellectExtensions.Log(ex);
      }
    }
  }
}
