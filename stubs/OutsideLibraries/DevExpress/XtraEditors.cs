// Stand-in for the DevExpress WinForms controls that WashAndGo uses: a small subset on top of Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using WinBorderStyle = System.Windows.Forms.BorderStyle;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default,
        NoBorder,
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
    }

    public enum ButtonPredefines
    {
        Combo,
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Button.Text = description;
        }

        public object Value { get; }
        public string Description { get => Button.Text; set => Button.Text = value; }
        internal RadioButton Button { get; } = new RadioButton();
    }
}

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode
    {
        Default,
        Vertical,
    }

    /// <summary>
    /// Shows the plain Windows message box, unlike DevExpress, whose XtraMessageBox draws its own
    /// window in the active skin.
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            MessageBox.Show(text, caption, buttons, icon);
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            UserLookAndFeel.Default.Track(this);
        }

        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            UserLookAndFeel.Default.Track(this);
        }

        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }

    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
            UserLookAndFeel.Default.Track(this);
        }

        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }

    /// <summary>
    /// A Windows GroupBox that takes only the skin colours, unlike the DevExpress GroupControl,
    /// whose caption bar and border the active skin draws.
    /// </summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public GroupControl()
        {
            UserLookAndFeel.Default.Track(this);
        }

        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// A plain Windows button in this stub, unlike the DevExpress SimpleButton, which the active
    /// skin draws.
    /// </summary>
    public class SimpleButton : Button
    {
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }

    // The designer code brackets each Properties object with BeginInit/EndInit.
    public abstract class EditProperties : ISupportInitialize
    {
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    // In Vertical mode the label keeps its width and its height fits the wrapped text.
    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            Appearance = new AppearanceObject(this, FitHeight);
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;

        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default;
                FitHeight();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FitHeight();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            FitHeight();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle area = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            TextRenderer.DrawText(e.Graphics, Text, Font, area, Enabled ? ForeColor : SystemColors.GrayText, TextFlags());
        }

        private TextFormatFlags TextFlags()
        {
            bool custom = Appearance.Options.UseTextOptions;
            VertAlignment v = custom ? Appearance.TextOptions.VAlignment : VertAlignment.Default;
            TextFormatFlags flags = custom && Appearance.TextOptions.WordWrap == WordWrap.NoWrap ? TextFormatFlags.SingleLine : TextFormatFlags.WordBreak;
            return flags | (v == VertAlignment.Center ? TextFormatFlags.VerticalCenter : v == VertAlignment.Bottom ? TextFormatFlags.Bottom : TextFormatFlags.Top);
        }

        private void FitHeight()
        {
            if (autoSizeMode != LabelAutoSizeMode.Vertical)
            {
                return;
            }
            Size text = TextRenderer.MeasureText(Text, Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFlags());
            int height = text.Height + Padding.Vertical;
            if (Height != height)
            {
                Height = height;
            }
        }
    }

    // Shows EditValue as an image, greyed out while disabled.
    public class PictureEdit : PictureBox
    {
        public PictureEdit()
        {
            Properties = new PictureEditProperties(this);
            SizeMode = PictureBoxSizeMode.CenterImage;
            BorderStyle = BorderStyle.FixedSingle;
        }

        public PictureEditProperties Properties { get; }
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;

        /// <summary>
        /// Only an Image is shown and any other value clears the picture, unlike DevExpress, whose
        /// PictureEdit also shows an image given as a byte array.
        /// </summary>
        public object EditValue { get => Image; set => Image = value as Image; }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Enabled || Image == null)
            {
                base.OnPaint(e);
                return;
            }
            int x = (ClientSize.Width - Image.Width) / 2;
            int y = (ClientSize.Height - Image.Height) / 2;
            ControlPaint.DrawImageDisabled(e.Graphics, Image, x, y, BackColor);
        }
    }

    public class PictureEditProperties : EditProperties
    {
        private readonly PictureEdit owner;

        internal PictureEditProperties(PictureEdit owner)
        {
            this.owner = owner;
            Appearance = new AppearanceObject(owner);
        }

        public AppearanceObject Appearance { get; }

        // This stand-in has no context menu, so the value is only kept.
        public bool ShowMenu { get; set; }

        public BorderStyles BorderStyle
        {
            get => owner.BorderStyle == WinBorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default;
            set => owner.BorderStyle = value == BorderStyles.NoBorder ? WinBorderStyle.None : WinBorderStyle.FixedSingle;
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new CheckEditProperties(this);
        }

        public CheckEditProperties Properties { get; }
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }

    public class CheckEditProperties : EditProperties
    {
        private readonly CheckEdit owner;

        internal CheckEditProperties(CheckEdit owner)
        {
            this.owner = owner;
        }

        public string Caption { get => owner.Text; set => owner.Text = value; }
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties = new ComboBoxEditProperties(this);
        }

        public ComboBoxEditProperties Properties { get; }
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }

    public class ComboBoxEditProperties : EditProperties
    {
        private readonly ComboBoxEdit owner;

        internal ComboBoxEditProperties(ComboBoxEdit owner)
        {
            this.owner = owner;
        }

        public ComboBox.ObjectCollection Items => owner.Items;

        // Kept as given: the drop-down button is the combo box's own.
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();

        public TextEditStyles TextEditStyle
        {
            get => owner.DropDownStyle == ComboBoxStyle.DropDownList ? TextEditStyles.DisableTextEditor : TextEditStyles.Standard;
            set => owner.DropDownStyle = value == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }
    }

    // One radio button per item (its only controls), stacked; SelectedIndex is the checked one, or -1.
    public class RadioGroup : Panel
    {
        public RadioGroup()
        {
            Properties = new RadioGroupProperties(this);
        }

        public RadioGroupProperties Properties { get; }
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;

        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    if (((RadioButton)Controls[i]).Checked)
                    {
                        return i;
                    }
                }
                return -1;
            }
            set
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    ((RadioButton)Controls[i]).Checked = i == value;
                }
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            for (int i = 0; i < Controls.Count; i++)
            {
                Controls[i].SetBounds(4, i * Height / Controls.Count, Width - 8, Height / Controls.Count);
            }
        }
    }

    public class RadioGroupProperties : EditProperties
    {
        internal RadioGroupProperties(RadioGroup owner)
        {
            Items = new RadioGroupItemCollection(owner);
        }

        public RadioGroupItemCollection Items { get; }
    }

    public class RadioGroupItemCollection
    {
        private readonly RadioGroup owner;
        private readonly List<RadioGroupItem> items = new List<RadioGroupItem>();

        internal RadioGroupItemCollection(RadioGroup owner)
        {
            this.owner = owner;
        }

        public int Count => items.Count;
        public RadioGroupItem this[int index] => items[index];

        public void AddRange(RadioGroupItem[] newItems)
        {
            foreach (RadioGroupItem item in newItems)
            {
                items.Add(item);
                owner.Controls.Add(item.Button);
            }
            owner.PerformLayout();
        }
    }
}
