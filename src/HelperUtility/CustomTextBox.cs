/*
 * A TextBox that paints its own text over a transparent background, using the control's font, fore
 * color and client rectangle.
 */
namespace HelperUtility
{
    using System.Drawing;
    using System.Windows.Forms;

    internal class CustomTextBox : TextBox
    {
        public CustomTextBox()
        {
            // SupportsTransparentBackColor must be on before BackColor is set to Transparent,
            // which WinForms otherwise rejects; UserPaint sends drawing to OnPaint.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            base.BackColor = Color.Transparent;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextFormatFlags flags = TextFormatFlags.TextBoxControl | TextFormatFlags.NoPrefix;
            if (this.Multiline)
            {
                flags |= TextFormatFlags.WordBreak;
            }

            // With a password char of '*', the text "abc" is drawn as "***".
            string shown = this.PasswordChar != '\0' ? new string(this.PasswordChar, this.Text.Length) : this.Text;
            TextRenderer.DrawText(e.Graphics, shown, this.Font, this.ClientRectangle, this.ForeColor, flags);
        }
    }
}
