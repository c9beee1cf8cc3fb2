// Stand-in for DevExpress.XtraEditors.Filtering: the filter editor a grid view opens and its events,
// as the client's windows call them (DevExpress is not served).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Filtering
{
    public class FilterNodeProperty
    {
        internal FilterNodeProperty(string name)
        {
            Name = name;
        }

        /// <summary>The field name the condition tests.</summary>
        public string Name { get; }
    }

    /// <summary>The condition being edited.</summary>
    public class FilterNode
    {
        internal FilterNode(string fieldName)
        {
            Property = new FilterNodeProperty(fieldName);
        }

        public FilterNodeProperty Property { get; }
    }

    /// <summary>Raised when a field is chosen; a handler may hand in the editor its value is typed with.</summary>
    public class ShowValueEditorEventArgs : EventArgs
    {
        public ShowValueEditorEventArgs(FilterNode node)
        {
            CurrentNode = node;
        }

        public FilterNode CurrentNode { get; }

        public RepositoryItem CustomRepositoryItem { get; set; }
    }

    public delegate void ShowValueEditorEventHandler(object sender, ShowValueEditorEventArgs e);

    /// <summary>Builds one condition "[field] operator value" in the criteria syntax that views filter with.</summary>
    public class FilterControl : UserControl
    {
        internal sealed class Field
        {
            internal string FieldName;
            internal string Caption;
            internal Type Type;

            public override string ToString() { return Caption; }
        }

        private static readonly string[] Operators = { "=", "<>", "<", "<=", ">", ">=", "LIKE" };
        private readonly ComboBox fieldBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(3, 3), Width = 150 };
        private readonly ComboBox operatorBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(156, 3), Width = 60 };
        private Control valueEditor;

        internal FilterControl(IEnumerable<Field> fields)
        {
            Height = 30;
            foreach (Field f in fields) fieldBox.Items.Add(f);
            operatorBox.Items.AddRange(Operators);
            operatorBox.SelectedIndex = 0;
            Controls.Add(fieldBox);
            Controls.Add(operatorBox);
            fieldBox.SelectedIndexChanged += (s, e) => CreateValueEditor();
        }

        public event ShowValueEditorEventHandler ShowValueEditor;

        /// <summary>Selects the field whose condition is built (after FilterEditorCreated); its value editor is created anew.</summary>
        internal void SelectField(int index)
        {
            fieldBox.SelectedIndex = index;
        }

        /// <summary>The condition as criteria text, or "" while no field or value is chosen.</summary>
        internal string FilterString
        {
            get
            {
                var chosen = fieldBox.SelectedItem as Field;
                if (chosen == null || valueEditor == null) return "";
                string op = (string)operatorBox.SelectedItem;
                string text = valueEditor.Text;
                string literal;
                if (valueEditor is DateTimePicker picker)
                {
                    literal = "#" + picker.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
                }
                else if (op != "LIKE" && IsNumeric(chosen.Type) && double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out double number))
                {
                    literal = number.ToString("R", CultureInfo.InvariantCulture);
                }
                else
                {
                    literal = "'" + text.Replace("'", "''") + "'";
                }
                return "[" + chosen.FieldName + "] " + op + " " + literal;
            }
        }

        private static bool IsNumeric(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte) || t == typeof(uint)
                || t == typeof(ulong) || t == typeof(ushort) || t == typeof(sbyte) || t == typeof(float) || t == typeof(double) || t == typeof(decimal);
        }

        private void CreateValueEditor()
        {
            if (valueEditor != null)
            {
                Controls.Remove(valueEditor);
                valueEditor.Dispose();
                valueEditor = null;
            }
            var field = fieldBox.SelectedItem as Field;
            if (field == null) return;
            var e = new ShowValueEditorEventArgs(new FilterNode(field.FieldName));
            ShowValueEditor?.Invoke(this, e);
            if (e.CustomRepositoryItem is RepositoryItemDateEdit)
            {
                valueEditor = new DateTimePicker { Format = DateTimePickerFormat.Short };
            }
            else if (e.CustomRepositoryItem is RepositoryItemComboBox combo)
            {
                var box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
                foreach (object item in combo.Items) box.Items.Add(item);
                valueEditor = box;
            }
            else
            {
                valueEditor = new TextBox();
            }
            valueEditor.Location = new Point(219, 3);
            valueEditor.Width = 150;
            Controls.Add(valueEditor);
        }
    }

    public class FilterControlEventArgs : EventArgs
    {
        public FilterControlEventArgs(FilterControl filterControl)
        {
            FilterControl = filterControl;
        }

        public FilterControl FilterControl { get; }

        /// <summary>Cleared by a handler that does not want the editor shown.</summary>
        public bool ShowFilterControl { get; set; } = true;
    }

    public delegate void FilterControlEventHandler(object sender, FilterControlEventArgs e);
}
