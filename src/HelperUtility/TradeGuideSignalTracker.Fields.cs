using System.Collections.Generic;

namespace HelperUtility
{
    public partial class TradeGuideSignalTracker
    {
        // State that the tracker's code reads and writes and no file declares.
        private FrmSetting frmSetting;
        private TGSSignalBase objTGSBaseSignalDataOSB;

        // Window state: locked while a refresh is pending, loading, closing, the helpline scroll.
        private bool isLocked;
        private bool isInitialized;
        private bool isClosing;
        private bool isMinimized;
        private bool isSignalsLoaded;
        private bool isDragging;
        private bool isSelectionChanged;
        // The placeholder binding sets the flag under the one name and the replies read it under the other.
        private bool autoRebindGrids { get { return isSignalsLoaded; } }
        private bool autoRefreshEnabled;
        private bool showFlag;
        private bool showAllClick;
        private bool DragDropFlag;

        // Which of the five signal panels is expanded (one flag each), and their saved heights.
        private bool hasAlertSent;
        private bool hasExitSent;
        private bool hasStopSent;
        private bool isDirty;
        private bool isAlertShown;
        private int checkCountOne;
        private int checkCountTwo;
        private int checkCountThree;
        private int checkCountFour;
        private int alertLimit;
        private int sortOrder;

        // Counters: blink ticks, shown panels, last signal time, helpline position, last tab.
        private int offsetX;
        private int offsetY;
        private int dockIndex;
        private int tickInterval;
        private int lastTabIndex;
        private int stockCount;

        // The pair strategy levels sent with an order (LTPCalculation, APICalling).
        private float ratioLeft;
        private float ratioTop;
        private float ratioRight;
        private float ratioBottom;
        private float rateSum;
        private float minPanelSize;
        private float maxPanelSize;

        private string filterText = "";
        private string clientFilterText = "";
        private List<string> scripNames = new List<string>();
    }
}
