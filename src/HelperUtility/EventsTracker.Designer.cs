namespace HelperUtility
{
    public partial class EventsTracker
    {
        // InitializeComponent (EventsTracker.InitializeComponent.cs) creates eight controls under names that no file
        // declares, while EventsTracker.cs declares eight controls that nothing creates. They are
        // the same controls, in the same places of the declaration and creation orders, the same
        // groups and the same neighbours in the check-all, theme and settings lists: each created
        // name stands for its declared control, so creating one creates the other.
        private System.Windows.Forms.CheckBox passUpCheck { get { return FilterOptionCheckBox21; } set { FilterOptionCheckBox21 = value; } }
        private System.Windows.Forms.CheckBox everyHighCheck { get { return FilterOptionCheckBox23; } set { FilterOptionCheckBox23 = value; } }
        private System.Windows.Forms.CheckBox recomputeCheck { get { return FilterOptionCheckBox3; } set { FilterOptionCheckBox3 = value; } }
        private System.Windows.Forms.CheckBox rangeCheck { get { return priceRangeCheck; } set { priceRangeCheck = value; } }
        private System.Windows.Forms.Button defenceButton { get { return targetButton; } set { targetButton = value; } }
        private System.Windows.Forms.Panel settingsPanel { get { return collapsiblePanel; } set { collapsiblePanel = value; } }
        private System.Windows.Forms.DataGridViewTextBoxColumn quantityColumn { get { return symbolColumn; } set { symbolColumn = value; } }
        private System.Windows.Forms.DataGridViewButtonColumn countColumn { get { return editColumn; } set { editColumn = value; } }

        // The scanning, filter and settings code reads some of those boxes under other names. Each
        // name stands where the one box of its group that the code names nowhere else belongs: the
        // same group, the same place in the groups' order, the same neighbours.
        private System.Windows.Forms.CheckBox CheckboxLargeBid { get { return passUpCheck; } }
        private System.Windows.Forms.CheckBox cbLowPrevLow { get { return everyHighCheck; } }
        private System.Windows.Forms.CheckBox BelowPivotCheck { get { return recomputeCheck; } }
        private System.Windows.Forms.CheckBox CBBelowPivot { get { return recomputeCheck; } }
        // The price range box: saved beside the range bounds, its CheckedChanged handler reads it
        // to enable them, and the scan reads it before applying them.
        private System.Windows.Forms.CheckBox AccountsHoldings { get { return rangeCheck; } }
        private System.Windows.Forms.CheckBox CheckboxPriceForFilter { get { return rangeCheck; } }
    }
}
