// Stand-in for the DevExpress editors the client's windows call: DevExpress.XtraEditors,
// .Controls (buttons, validation events) and .Repository (in-cell editor settings). DevExpress is not served.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>An editor: its value before and during editing, and the settings it edits with.</summary>
    public class BaseEdit : Control
    {
        public object EditValue { get; set; }

        public object OldEditValue { get; set; }

        public RepositoryItem Properties { get; set; }
    }

    /// <summary>The navigator bar of a grid; the stand-in keeps its settings and shows none.</summary>
    public class ControlNavigator
    {
        public Padding Margin { get; set; }
    }

    /// <summary>The editor whose button a grid cell shows; it is the sender of ButtonClick and its Parent is the grid.</summary>
    public class ButtonEdit : BaseEdit
    {
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
        public EditorButton()
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }

        public string Caption { get; set; } = "";

        public string ToolTip { get; set; } = "";

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public bool Enabled { get; set; } = true;

        public bool Visible { get; set; } = true;
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton b in buttons) Add(b);
        }
    }

    public class ComboBoxItemCollection : Collection<object>
    {
        public void AddRange(object[] items)
        {
            foreach (object o in items) Add(o);
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>Raised before an edited value is stored; a handler may change Value or clear Valid.</summary>
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public bool Valid { get; set; } = true;

        public string ErrorText { get; set; } = "";
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    /// <summary>Raised when an edited value is refused; the edit is then dropped.</summary>
    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value)
        {
            ErrorText = errorText;
            Value = value;
        }

        public string ErrorText { get; set; }

        public object Value { get; }
    }

    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an in-cell editor, shared by the cells that use it.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";

        public bool AutoHeight { get; set; } = true;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// A text editor with buttons. With TextEditStyle DisableTextEditor a grid cell shows the first
    /// button across the cell, and a click on it raises ButtonClick.
    /// </summary>
    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public RepositoryItemButtonEdit()
        {
            Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
        }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public BorderStyles ButtonsStyle { get; set; }

        public TextEditStyles TextEditStyle { get; set; }

        public event ButtonPressedEventHandler ButtonClick;

        internal void RaiseButtonClick(object editor, EditorButton button)
        {
            ButtonClick?.Invoke(editor, new ButtonPressedEventArgs(button));
        }
    }

    /// <summary>A drop-down list of fixed choices.</summary>
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    /// <summary>A date picker.</summary>
    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
    }

    /// <summary>A time of day editor; its cells are edited as text and stored as the column's type.</summary>
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem i in items) Add(i);
        }
    }
}
