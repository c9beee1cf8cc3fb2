using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    /// <summary>
    /// The settings panel of a basic strategy study, shown in StudySelection.
    /// </summary>
    internal partial class StrategyBmUC : UserControl
    {
        private readonly StudySelection selection;

        public StrategyBmUC(StudySelection SFrm)
        {
            InitializeComponent();
            selection = SFrm;
        }
    }

    /// <summary>
    /// The settings panel of a pro strategy study, shown in StudySelection.
    /// </summary>
    internal partial class StrategyProUC : UserControl
    {
        private readonly StudySelection selection;

        public StrategyProUC(StudySelection SFrm)
        {
            InitializeComponent();
            selection = SFrm;
        }
    }

    /// <summary>
    /// Per-scrip settings of the trade guide signal tracker.
    /// </summary>
    public partial class FrmSetting : Form
    {
    }

    /// <summary>
    /// One option call shown by OptionBrain.
    /// </summary>
    public partial class TGSOBSignalBase
    {
    }

    /// <summary>
    /// Keeps OptionBrain's calls and their live prices.
    /// </summary>
    internal partial class OptionBrainHelper
    {
        private readonly BroadCastConverterObj broadCastConverter;

        public OptionBrainHelper(BroadCastConverterObj bcObj)
        {
            broadCastConverter = bcObj;
        }
    }

    /// <summary>
    /// The window of generated opportunities; the hub keeps a reference to it.
    /// </summary>
    public partial class frmGeneratedOpportunity : DockContent
    {
    }
}
