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

        // The filter and settings code reads three of those check boxes under other names: each
        // stands in the place of the one box of its group that the code does not name otherwise
        // (same group, same place in the groups' order, next to the same neighbours).
        private System.Windows.Forms.CheckBox ikKidr4pLN { get { return passUpCheck; } }
        private System.Windows.Forms.CheckBox aUWi8FPS1o { get { return recomputeCheck; } }
        private System.Windows.Forms.CheckBox lx9indjsNL { get { return everyHighCheck; } }
    }
}
