/*
 * Declares an internal class whose only member is an empty constructor.
 */
namespace HelperUtility
{
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    internal class ChartTextBoxAdditives
    {
        public ChartTextBoxAdditives()
        {
        }
    }
}
