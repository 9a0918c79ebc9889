// Stand-in for the DevExpress WinForms controls that WashAndGo uses: a small subset on top of Windows Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Skins
{
    // A skin gives its back and fore colour to forms, user controls, panels and groups.
    public class SkinContainer
    {
        internal SkinContainer(string skinName, Color backColor, Color foreColor)
        {
            SkinName = skinName;
            BackColor = backColor;
            ForeColor = foreColor;
        }

        public string SkinName { get; }
        public Color BackColor { get; }
        public Color ForeColor { get; }
    }

    public class SkinContainerCollection : ReadOnlyCollection<SkinContainer>
    {
        internal SkinContainerCollection(IList<SkinContainer> skins) : base(skins)
        {
        }

        internal SkinContainer Find(string skinName) => this.FirstOrDefault(s => s.SkinName == skinName);
    }

    // The first skin is the default one.
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();

        /// <summary>
        /// A fixed set of three skins built here, unlike DevExpress, whose SkinManager lists the
        /// skins registered with it.
        /// </summary>
        public SkinContainerCollection Skins { get; } = new SkinContainerCollection(new[]
        {
            new SkinContainer("Light", SystemColors.Control, SystemColors.ControlText),
            new SkinContainer("Dark", Color.FromArgb(45, 45, 48), Color.FromArgb(230, 230, 230)),
            new SkinContainer("Blue", Color.FromArgb(213, 228, 242), Color.FromArgb(30, 57, 91)),
        });
    }
}

namespace DevExpress.LookAndFeel
{
    using DevExpress.Skins;

    public class UserLookAndFeel
    {
        private SkinContainer activeSkin = SkinManager.Default.Skins[0];

        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public event EventHandler StyleChanged;

        /// <summary>
        /// Always the shared default object in this stub, unlike DevExpress, where it is the object
        /// itself when its UseDefaultLookAndFeel is off.
        /// </summary>
        public UserLookAndFeel ActiveLookAndFeel => Default;
        public string ActiveSkinName => activeSkin.SkinName;

        // An unknown name is ignored.
        public void SetSkinStyle(string skinName)
        {
            SkinContainer skin = SkinManager.Default.Skins.Find(skinName);
            if (skin == null || skin == activeSkin)
            {
                return;
            }
            activeSkin = skin;
            StyleChanged?.Invoke(this, EventArgs.Empty);
        }

        // Gives the control the active skin's colours now and at each skin change until it is
        // disposed; a colour that other code set on the control in between is kept.
        internal void Track(Control control)
        {
            Color back = Color.Empty;
            Color fore = Color.Empty;
            EventHandler apply = (sender, e) =>
            {
                if (back.IsEmpty || control.BackColor == back)
                {
                    control.BackColor = back = activeSkin.BackColor;
                }
                if (fore.IsEmpty || control.ForeColor == fore)
                {
                    control.ForeColor = fore = activeSkin.ForeColor;
                }
            };
            apply(this, EventArgs.Empty);
            StyleChanged += apply;
            control.Disposed += (sender, e) => StyleChanged -= apply;
        }
    }
}

namespace DevExpress.Utils
{
    public enum VertAlignment
    {
        Default,
        Top,
        Center,
        Bottom,
    }

    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap,
    }

    /// <summary>Font and back colour for a control, each used only while its option is on.</summary>
    public class AppearanceObject
    {
        private readonly Control owner;
        private readonly Action changed;
        private Font font;
        private Color backColor;

        internal AppearanceObject(Control owner, Action changed = null)
        {
            this.owner = owner;
            this.changed = changed;
            Options = new AppearanceOptions { appearance = this };
            TextOptions = new TextOptions { appearance = this };
        }

        public AppearanceOptions Options { get; }
        public TextOptions TextOptions { get; }
        public Font Font { get => font; set => Set(ref font, value); }
        public Color BackColor { get => backColor; set => Set(ref backColor, value); }

        internal void Set<T>(ref T field, T value)
        {
            field = value;
            if (Options.UseFont && font != null)
            {
                owner.Font = font;
            }
            if (Options.UseBackColor)
            {
                owner.BackColor = backColor;
            }
            changed?.Invoke();
            owner.Invalidate();
        }
    }

    public abstract class AppearancePart
    {
        internal AppearanceObject appearance;
    }

    public class AppearanceOptions : AppearancePart
    {
        private bool useFont;
        private bool useBackColor;
        private bool useTextOptions;

        public bool UseFont { get => useFont; set => appearance.Set(ref useFont, value); }
        public bool UseBackColor { get => useBackColor; set => appearance.Set(ref useBackColor, value); }
        public bool UseTextOptions { get => useTextOptions; set => appearance.Set(ref useTextOptions, value); }
    }

    public class TextOptions : AppearancePart
    {
        private VertAlignment vAlignment;
        private WordWrap wordWrap;

        public VertAlignment VAlignment { get => vAlignment; set => appearance.Set(ref vAlignment, value); }
        public WordWrap WordWrap { get => wordWrap; set => appearance.Set(ref wordWrap, value); }
    }
}
