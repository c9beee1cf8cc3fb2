namespace HelperUtility
{
    public partial class EventsTracker
    {
        // Controls that InitializeComponent (EventsTracker.6) creates and no other file declares.
        private System.Windows.Forms.CheckBox passUpCheck;
        private System.Windows.Forms.CheckBox everyHighCheck;
        private System.Windows.Forms.CheckBox recomputeCheck;
        private System.Windows.Forms.CheckBox rangeCheck;
        private System.Windows.Forms.Button defenceButton;
        private System.Windows.Forms.Panel settingsPanel;
        private System.Windows.Forms.DataGridViewTextBoxColumn quantityColumn;
        private System.Windows.Forms.DataGridViewButtonColumn countColumn;

        // The scanning, filter and settings code reads some of those boxes under other names. Each
        // name stands where the one box of its group that the code names nowhere else belongs: the
        // same group, the same place in the groups' order, the same neighbours.
        private System.Windows.Forms.CheckBox ikKidr4pLN { get { return passUpCheck; } }
        private System.Windows.Forms.CheckBox lx9indjsNL { get { return everyHighCheck; } }
        private System.Windows.Forms.CheckBox aUWi8FPS1o { get { return recomputeCheck; } }
        private System.Windows.Forms.CheckBox BelowPivotCheck { get { return recomputeCheck; } }
        private System.Windows.Forms.CheckBox CBBelowPivot { get { return recomputeCheck; } }
        // The price range box: saved beside the range bounds, its CheckedChanged handler reads it
        // to enable them, and the scan reads it before applying them.
        private System.Windows.Forms.CheckBox q6kirmWaCR { get { return rangeCheck; } }
        private System.Windows.Forms.CheckBox AccountsHoldings { get { return rangeCheck; } }
        private System.Windows.Forms.CheckBox CheckboxPriceForFilter { get { return rangeCheck; } }
    }
}
