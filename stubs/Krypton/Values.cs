// Stands in for ComponentFactory.Krypton.Toolkit (Krypton Toolkit 4.6): the Values objects
// (LabelValues, ButtonValues, CaptionValues, header values). Text and Image are read from and
// written to the owning WinForms control; ExtraText/Description are kept and drawn by the owner.
using System;
using System.Drawing;

namespace ComponentFactory.Krypton.Toolkit
{
    public class ContentValues
    {
        private readonly Func<string> _getText;
        private readonly Action<string> _setText;
        private readonly Func<Image> _getImage;
        private readonly Action<Image> _setImage;
        private string _text = string.Empty;
        private string _extraText = string.Empty;
        private Image _image;
        internal Action Changed;

        internal ContentValues(Func<string> getText, Action<string> setText, Func<Image> getImage, Action<Image> setImage)
        {
            _getText = getText; _setText = setText; _getImage = getImage; _setImage = setImage;
        }

        internal string TextCore
        {
            get { return _getText != null ? _getText() : _text; }
            set { if (_setText != null) _setText(value); else _text = value; Changed?.Invoke(); }
        }
        internal Image ImageCore
        {
            get { return _getImage != null ? _getImage() : _image; }
            set { if (_setImage != null) _setImage(value); else _image = value; Changed?.Invoke(); }
        }
        internal string ExtraTextCore
        {
            get { return _extraText; }
            set { _extraText = value ?? string.Empty; Changed?.Invoke(); }
        }
        /// <summary>
        /// Only stored here; in Krypton, pixels of this colour in the image are drawn transparent.
        /// </summary>
        public Color ImageTransparentColor { get; set; } = Color.Empty;
    }

    public class LabelValues : ContentValues
    {
        internal LabelValues(Func<string> getText, Action<string> setText, Func<Image> getImage, Action<Image> setImage)
            : base(getText, setText, getImage, setImage) { }
        public string Text { get { return TextCore; } set { TextCore = value; } }
        public string ExtraText { get { return ExtraTextCore; } set { ExtraTextCore = value; } }
        public Image Image { get { return ImageCore; } set { ImageCore = value; } }
    }

    public class ButtonImageStates
    {
        internal Action Changed;
        private Image _checkedNormal, _checkedPressed, _checkedTracking, _normal, _disabled, _pressed, _tracking;
        public Image ImageCheckedNormal { get { return _checkedNormal; } set { _checkedNormal = value; Changed?.Invoke(); } }
        public Image ImageCheckedPressed { get { return _checkedPressed; } set { _checkedPressed = value; Changed?.Invoke(); } }
        public Image ImageCheckedTracking { get { return _checkedTracking; } set { _checkedTracking = value; Changed?.Invoke(); } }
        public Image ImageNormal { get { return _normal; } set { _normal = value; Changed?.Invoke(); } }
        public Image ImageDisabled { get { return _disabled; } set { _disabled = value; Changed?.Invoke(); } }
        public Image ImagePressed { get { return _pressed; } set { _pressed = value; Changed?.Invoke(); } }
        public Image ImageTracking { get { return _tracking; } set { _tracking = value; Changed?.Invoke(); } }
    }

    public class ButtonValues : ContentValues
    {
        internal ButtonValues(Func<string> getText, Action<string> setText, Func<Image> getImage, Action<Image> setImage)
            : base(getText, setText, getImage, setImage) { ImageStates = new ButtonImageStates(); }
        public string Text { get { return TextCore; } set { TextCore = value; } }
        public string ExtraText { get { return ExtraTextCore; } set { ExtraTextCore = value; } }
        public Image Image { get { return ImageCore; } set { ImageCore = value; } }
        public ButtonImageStates ImageStates { get; private set; }
    }

    public class HeaderValuesBase : ContentValues
    {
        internal HeaderValuesBase(Func<string> getText, Action<string> setText, Func<Image> getImage, Action<Image> setImage)
            : base(getText, setText, getImage, setImage) { }
        public string Heading { get { return TextCore; } set { TextCore = value; } }
        public string Description { get { return ExtraTextCore; } set { ExtraTextCore = value; } }
        public Image Image { get { return ImageCore; } set { ImageCore = value; } }
    }

    public class HeaderValues : HeaderValuesBase
    {
        internal HeaderValues(Func<string> getText, Action<string> setText, Func<Image> getImage, Action<Image> setImage)
            : base(getText, setText, getImage, setImage) { }
    }

    public class HeaderGroupValuesPrimary : HeaderValuesBase
    {
        internal HeaderGroupValuesPrimary(Func<string> getText, Action<string> setText, Func<Image> getImage, Action<Image> setImage)
            : base(getText, setText, getImage, setImage) { }
    }

    public class HeaderGroupValuesSecondary : HeaderValuesBase
    {
        internal HeaderGroupValuesSecondary(Func<string> getText, Action<string> setText, Func<Image> getImage, Action<Image> setImage)
            : base(getText, setText, getImage, setImage) { }
    }

    public class CaptionValues : HeaderValuesBase
    {
        internal CaptionValues(Func<string> getText, Action<string> setText, Func<Image> getImage, Action<Image> setImage)
            : base(getText, setText, getImage, setImage) { }
    }
}
