// Stand-in for the DevExpress.XtraEditors controls the program uses: each derives from its
// System.Windows.Forms counterpart and maps the DevExpress members onto it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class XtraForm : Form
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles border;

        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }

        public new BorderStyles BorderStyle
        {
            get => border;
            set { border = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;
        private BorderStyles border;
        private string raw = "";

        public LabelControl()
        {
            Appearance.Changed = ApplyAppearance;
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool AllowHtmlString { get; set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set { autoSizeMode = value; OnDockChanged(EventArgs.Empty); }
        }

        /// <summary>Sizes itself to the text unless docked or AutoSizeMode is None.</summary>
        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
            // Horizontal and Vertical act just as Default here, so the label grows to fit one line
            // of text. In DevExpress, Vertical keeps the width, wraps the text and grows only the
            // height.
            AutoSize = autoSizeMode != LabelAutoSizeMode.None && Dock == DockStyle.None;
        }

        public new BorderStyles BorderStyle
        {
            get => border;
            set { border = value; base.BorderStyle = value == BorderStyles.Simple ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None; }
        }

        /// <summary>With AllowHtmlString the tags are dropped from what is shown; Text keeps them.</summary>
        public new string Text
        {
            get => AllowHtmlString ? raw : base.Text;
            // Bold, color and other formatting tags have no effect here, unlike DevExpress, which
            // renders the supported tags as formatting.
            set { raw = value ?? ""; base.Text = AllowHtmlString ? Regex.Replace(raw, "<[^>]*>", "") : raw; }
        }

        private void ApplyAppearance()
        {
            if (!Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor;
            if (!Appearance.ForeColor.IsEmpty) ForeColor = Appearance.ForeColor;
            if (Appearance.Font != null) Font = Appearance.Font;
            TextAlign = Appearance.TextOptions.ToContent(VertAlignment.Top);
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties.Appearance.Changed = () =>
            {
                var a = Properties.Appearance;
                if (!a.BackColor.IsEmpty) BackColor = a.BackColor;
                if (!a.ForeColor.IsEmpty) ForeColor = a.ForeColor;
                if (a.Font != null) Font = a.Font;
            };
        }

        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { TextImageRelation = TextImageRelation.ImageBeforeText; }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new RepositoryItemCheckEdit { Owner = this }; }

        public RepositoryItemCheckEdit Properties { get; }
        public object EditValue { get => Checked; set => Checked = Convert.ToBoolean(value); }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value)
        {
            Description = description;
            Value = value;
        }

        public string Description { get; set; }
        public object Value { get; set; }
        public override string ToString() => Description;
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Editor settings; a grid column with one shows GetDisplayText(value) in its cells.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public virtual string GetDisplayText(object value) => value?.ToString() ?? "";
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem { }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        internal CheckBox Owner;
        public string Caption { get => Owner.Text; set => Owner.Text = value; }
    }

    /// <summary>Shows the Description of the item whose Value equals the cell value.</summary>
    public class RepositoryItemImageComboBox : RepositoryItem
    {
        public List<ImageComboBoxItem> Items { get; } = new List<ImageComboBoxItem>();

        public override string GetDisplayText(object value) =>
            Items.FirstOrDefault(i => Equals(i.Value, value))?.Description ?? base.GetDisplayText(value);
    }
}
