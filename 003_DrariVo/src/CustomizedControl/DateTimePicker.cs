/*
 * Implements a WPF date-and-time picker that keeps a text box, a pop-up calendar and the
 * SelectedDate dependency property in step. The same source also holds an arrow adorner, two value
 * converters and a native command-line splitter. Text that parses is pushed into SelectedDate, and
 * SelectedDate changes flow back to the calendar. They reach the text too, unless the user is
 * editing it. Clicks, Tab, arrow keys and separator keys select whole format parts such as month
 * or hour, and an adorner click adds its delta to the selected part. MinimumDate and MaximumDate
 * bound SelectedDate through coercion.
 */
using CustomizedControl.Adorners;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace CustomizedControl
{
    public partial class DateTimePicker : UserControl
    {
        public static readonly RoutedEvent DateChangedEvent = EventManager.RegisterRoutedEvent("DateChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DateTimePicker));
        public static readonly RoutedEvent DateFormatChangedEvent = EventManager.RegisterRoutedEvent("DateFormatChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DateTimePicker));

        private UpDownAdorner upDownAdorner;
        /// <summary>
        /// Built lazily by GetParseFormat from DateFormat. OnDateFormatChanged resets it to null so
        /// the next parse rebuilds it.
        /// </summary>
        public string CachedParseFormat;

        /// <summary>
        /// Defaults to "MM/dd/yyyy". A change clears the cached parse format and rewrites the text
        /// from SelectedDate.
        /// </summary>
        public static readonly DependencyProperty DateFormatProperty = DependencyProperty.Register("DateFormat", typeof(string), typeof(DateTimePicker), 
            new FrameworkPropertyMetadata("MM/dd/yyyy", new PropertyChangedCallback(OnDateFormatChanged)));
        /// <summary>
        /// The default maximum has year 3000. Coercion throws when a maximum is not above
        /// MinimumDate, so a MinimumDate above that default must come after a larger MaximumDate is
        /// set.
        /// </summary>
        public static DependencyProperty MaximumDateProperty = DependencyProperty.Register("MaximumDate", typeof(DateTime), typeof(DateTimePicker)
            ,new FrameworkPropertyMetadata(Convert.ToDateTime("3000/01/01 00:00"), null, new CoerceValueCallback(CoerceMaximumDate))
            );
        public static DependencyProperty MinimumDateProperty = DependencyProperty.Register("MinimumDate", typeof(DateTime), typeof(DateTimePicker)
            ,new FrameworkPropertyMetadata(Convert.ToDateTime("1900/01/01 00:00"), null, new CoerceValueCallback(CoerceMinimumDate))
            );
        /// <summary>
        /// The default is DateTime.Now read once, when the static field is initialized, and is
        /// shared by every instance. Coercion clamps values into the Minimum/Maximum range.
        /// </summary>
        public static readonly DependencyProperty SelectedDateProperty = DependencyProperty.Register("SelectedDate", typeof(DateTime), typeof(DateTimePicker)
            , new FrameworkPropertyMetadata(DateTime.Now, new PropertyChangedCallback(OnSelectedDateChanged), new CoerceValueCallback(CoerceSelectedDate))
            );
        /// <summary>
        /// True while the focused text parses to a date other than SelectedDate, for example after
        /// a typed date was clamped by coercion.
        /// </summary>
        public static readonly DependencyProperty DateTextIsWrongProperty = DependencyProperty.Register("DateTextIsWrong", typeof(bool), typeof(DateTimePicker), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// When true, the next SelectedDate change rewrites the text even while the box has focus.
        /// OnSelectedDateChanged sets it back to false after each rewrite, and
        /// IncrementSelectedPart sets it before stepping a part.
        /// </summary>
        private bool forceTextUpdate = true;
        public DateTimePicker()
        {
            InitializeComponent();

            // Handlers are attached after InitializeComponent because the named elements exist
            // only from then on.
            CalDisplay.SelectedDatesChanged += new EventHandler<SelectionChangedEventArgs>(CalDisplay_SelectedDatesChanged);
            DateDisplay.PreviewMouseUp += new MouseButtonEventHandler(DateDisplay_PreviewMouseUp);
            DateDisplay.LostFocus+=new RoutedEventHandler(DateDisplay_LostFocus);
            DateDisplay.PreviewKeyDown += new KeyEventHandler(DateDisplay_PreviewKeyDown);
            DateDisplay.TextChanged += new TextChangedEventHandler(DateDisplay_TextChanged);

            // The adorner is added on Loaded because an adorner layer is found only once the text
            // box is in a visual tree.
            this.Loaded+=new RoutedEventHandler(DateTimePicker_Loaded);
        }

        /// <summary>
        /// Tries the element, then each logical Parent that is a FrameworkElement, and returns the
        /// first layer found or null when the chain runs out.
        /// </summary>
        private static AdornerLayer GetAdornerLayer(FrameworkElement element)
        {
            AdornerLayer layer = null;
            while (true)
            {
                layer = AdornerLayer.GetAdornerLayer(element);
                if (layer != null)
                {
                    break;
                }
                element = element.Parent as FrameworkElement;
                if (element == null)
                {
                    break;
                }
            }
            return layer;
        }
        public DateTime SelectedDate
        {
            get
            {
                return (DateTime)GetValue(SelectedDateProperty);
            }
            set
            {
                SetValue(SelectedDateProperty, value);
            }
        }
        public string DateFormat
        {
            get
            {
                return Convert.ToString(GetValue(DateFormatProperty));
            }
            set
            {
                SetValue(DateFormatProperty, value);           
            }
        }
        /// <summary>
        /// Takes the day from the calendar but keeps the current time of day; for example, picking
        /// day 10 while 14:30 is selected yields day 10 at 14:30. A null calendar selection keeps
        /// the current date.
        /// </summary>
        private void CalDisplay_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            // Closes the calendar pop-up as soon as a date is chosen.
            PopUpCalendarButton.IsChecked = false;
            TimeSpan time = SelectedDate.TimeOfDay;
            DateTime? picked = CalDisplay.SelectedDate;
            SelectedDate = picked.GetValueOrDefault(SelectedDate).Date + time;
        }
        /// <summary>
        /// A plain click with no drag selection selects the whole format part under the caret.
        /// </summary>
        private void DateDisplay_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (DateDisplay.SelectionLength == 0)
                SelectPart(DateDisplay.SelectionStart);
        }
        private bool HasValidText()
        {
            return ParseText(false).HasValue;
        }
        /// <summary>
        /// Tries an exact parse against the relaxed parse format, with whitespace allowed and the
        /// current culture, because the provider is null. Only when allowAnyFormat is true does it
        /// fall back to a general DateTime.TryParse. It returns null when neither succeeds.
        /// </summary>
        private DateTime? ParseText(bool allowAnyFormat)
        {
            DateTime date;
            if (!DateTime.TryParseExact(DateDisplay.Text, GetParseFormat(), null, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out date))
            {
                if (!allowAnyFormat || !DateTime.TryParse(DateDisplay.Text, out date))
                {
                    return null;
                }
            }
            return date;
        }
        /// <summary>
        /// Rewrites the text into the canonical DateFormat layout so caret positions line up with
        /// DateFormat indexes. It compares first, so an equal text is not reassigned.
        /// </summary>
        private void NormalizeText()
        {
            DateTime? date = ParseText(true);
            if (date.HasValue)
            {
                string text = date.Value.ToString(DateFormat);
                if (DateDisplay.Text != text)
                {
                    DateDisplay.Text = text;
                }
            }
        }
        private void DateDisplay_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving the box discards any text that did not parse or was clamped, and shows
            // SelectedDate in DateFormat again.
            DateDisplay.Text = SelectedDate.ToString(DateFormat);
            try
            {
                DateDisplay.SelectionLength = 0;
            }
            catch (NullReferenceException) { }
        }
        /// <summary>
        /// Each edit that parses in any format becomes SelectedDate. Coercion may clamp it, and
        /// OnSelectedDateChanged then only flags the mismatch while the box keeps focus.
        /// </summary>
        private void DateDisplay_TextChanged(object sender, TextChangedEventArgs e)
        {
            DateTime? date = ParseText(true);
            if (date.HasValue)
            {
                SelectedDate = date.Value;
            }
        }
        private void DateDisplay_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            int position = DateDisplay.SelectionStart;
            // When the text does not parse exactly, every key is left unhandled, so the box
            // behaves as a plain text box until the text is valid again.
            if (!HasValidText())
            {
                return;
            }
            switch (e.Key)
            {
                case Key.Tab:
                    {
                        Direction direction = Direction.Next;
                        if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
                        {
                            direction = Direction.Previous;
                        }
                        // Tab is handled only when another part exists in that direction, so Tab
                        // on the last part, or Shift+Tab on the first, moves focus out of the
                        // control.
                        e.Handled = MoveToPart(position, direction);
                        return;
                    }
                case Key.Left:
                    // With any modifier, such as Shift for extending a selection, Left is left to
                    // the text box.
                    if (Keyboard.Modifiers != ModifierKeys.None)
                    {
                        return;
                    }
                    MoveToPart(position, Direction.Previous);
                    break;
                case Key.Up:
                    break;
                case Key.Right:
                    if (Keyboard.Modifiers != ModifierKeys.None)
                    {
                        return;
                    }
                    MoveToPart(position, Direction.Next);
                    break;
                case Key.Down:
                    break;
                default:
                    {
                        // Stays '\0' when the caret is at the end, so no separator matches there.
                        char current = '\0';
                        if (position < DateDisplay.Text.Length)
                        {
                            current = DateDisplay.Text[position];
                        }
                        bool isSeparator;
                        // Minus or slash, from the main keys or the numeric pad, counts as a
                        // separator only when the character at the caret is '/' or '-'. Oem1 is
                        // the semicolon/colon key on US layouts and matches ':'.
                        if ((e.Key == Key.OemMinus || e.Key == Key.Subtract || e.Key == Key.Oem2 || e.Key == Key.Divide)
                            && (current == '/' || current == '-'))
                        {
                            isSeparator = true;
                        }
                        else if (e.Key == Key.Space && current == ' ')
                        {
                            isSeparator = true;
                        }
                        else if (e.Key == Key.Oem1)
                        {
                            isSeparator = current == ':';
                        }
                        else
                        {
                            isSeparator = false;
                        }
                        // Any other key returns unhandled so that ordinary typing reaches the text
                        // box.
                        if (!isSeparator)
                        {
                            return;
                        }
                        // Typing the separator that already sits at the caret jumps to the next
                        // part instead of inserting a second separator.
                        MoveToPart(position, Direction.Next);
                    }
                    break;
            }
            // Reached for Left, Right, Up, Down and matched separators, and stops the text box
            // from also moving the caret or inserting the character.
            e.Handled = true;
        }
        private void IncrementSelectedPart(int delta)
        {
            int position = DateDisplay.SelectionStart;
            // The flag makes OnSelectedDateChanged rewrite the focused text. Because the rewrite
            // clears the selection, the same part is selected again afterwards.
            forceTextUpdate = true;
            SelectedDate = AddToPart(position, delta);
            SelectPart(position);
        }
        /// <summary>
        /// Clamps into the range; for example, a value before MinimumDate becomes MinimumDate.
        /// </summary>
        private static object CoerceSelectedDate(DependencyObject d, object baseValue)
        {
            DateTimePicker picker = (DateTimePicker)d;
            DateTime value = Convert.ToDateTime(baseValue);
            if (value < picker.MinimumDate) {
                value = picker.MinimumDate;
            }
            if (value > picker.MaximumDate) {
                value = picker.MaximumDate;
            }
            return value;
        }
        /// <summary>
        /// Throws when the new minimum is not below MaximumDate. A minimum later than SelectedDate
        /// pulls SelectedDate up to it.
        /// </summary>
        private static object CoerceMinimumDate(DependencyObject d, object baseValue)
        {
            DateTimePicker picker = (DateTimePicker)d;
            DateTime value = Convert.ToDateTime(baseValue);
            if (value >= picker.MaximumDate) {
                throw new ArgumentException("MinimumDate can not be equal to, or more than maximum date");
            }
            if (value > picker.SelectedDate) {
                picker.SelectedDate = value;
            }
            return value;
        }
        /// <summary>
        /// Mirrors CoerceMinimumDate: it throws when the new maximum is not above MinimumDate and
        /// pulls a later SelectedDate down to the new maximum.
        /// </summary>
        private static object CoerceMaximumDate(DependencyObject d, object baseValue)
        {
            DateTimePicker picker = (DateTimePicker)d;
            DateTime value = Convert.ToDateTime(baseValue);
            if (value <= picker.MinimumDate) {
                throw new ArgumentException("MaximimumDate can not be equal to, or less than MinimumDate");
            }
            if (value < picker.SelectedDate) {
                picker.SelectedDate = value;
            }
            return value;
        }
        public static void OnDateFormatChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DateTimePicker picker = (DateTimePicker)d;
            picker.CachedParseFormat = null;
            picker.DateDisplay.Text = picker.SelectedDate.ToString(picker.DateFormat);
        }
        /// <summary>
        /// Keeps the calendar's selection and visible month on the new date. While the user types,
        /// the text is left alone and only DateTextIsWrong is updated. In every other case the text
        /// is rewritten and the flag cleared.
        /// </summary>
        public static void OnSelectedDateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DateTimePicker picker = (DateTimePicker)d;
            DateTime newDate = (DateTime)e.NewValue;
            picker.CalDisplay.SelectedDate = newDate;
            picker.CalDisplay.DisplayDate = newDate;
            if (picker.DateDisplay.IsFocused && !picker.forceTextUpdate)
            {
                DateTime? typed = picker.ParseText(true);
                if (typed.HasValue) {
                    // Example: typed text parses to a day before MinimumDate; coercion stores
                    // MinimumDate, the text keeps the typed day and the flag becomes true.
                    picker.DateTextIsWrong = newDate != typed.Value;
                }
            }
            else
            {
                picker.DateTextIsWrong = false;
                picker.forceTextUpdate = false;
                picker.DateDisplay.Text = picker.SelectedDate.ToString(picker.DateFormat);
            }
        }
        /// <summary>
        /// Returns false when FindNextPart finds no further part or SelectPart refuses the target.
        /// </summary>
        private bool MoveToPart(int position, Direction direction)
        {
            position = FindNextPart(position, direction);
            if (position > -1)
            {
                return SelectPart(position);
            }
            return false;
        }
        /// <summary>
        /// Treats the caret position as an index into DateFormat, which assumes the text is in
        /// DateFormat layout. From the current letter it steps in the given direction and skips the
        /// rest of that letter's run. A non-letter resets the run so that the next letter starts a
        /// new part. Example with "MM/dd/yyyy": Next from 0 skips 1 and 2 and returns 3; Previous
        /// from 3 stops at 1 and then walks back to the start of the run, 0. It returns -1 past
        /// either end.
        /// </summary>
        private int FindNextPart(int position, Direction direction)
        {
            string format = DateFormat;
            if (position >= format.Length) {
                position = format.Length - 1;
            }
            char current = format[position];
            int index = position;
            while (true)
            {
                index = index + (int)direction;
                // The unsigned cast turns -1 into a huge value, so one comparison catches running
                // off either end.
                if ((uint)index >= (uint)format.Length) {
                    return -1;
                }
                if (format[index] == current) {
                    continue;
                }
                if (char.IsLetter(format[index])) {
                    break;
                }
                current = '\0';
            }
            if ((int)direction < 0)
            {
                while (index > 0 && format[index - 1] == format[index])
                {
                    index = index - 1;
                }
            }
            return index;
        }
        /// <summary>
        /// Normalizes the text first so its positions match DateFormat. It moves forward past
        /// separators, then back to the start of the letter run, and measures the run. Example with
        /// "MM/dd/yyyy": position 7 selects start 6, length 4, the year.
        /// </summary>
        private bool SelectPart(int position)
        {
            NormalizeText();
            string format = DateFormat;
            if (position > format.Length - 1)
            {
                position = format.Length - 1;
            }
            char part = format[position];
            while (!char.IsLetter(part) && position + 1 < format.Length)
            {
                position = position + 1;
                part = format[position];
            }
            while (position > 0 && format[position - 1] == part)
            {
                position = position - 1;
            }
            int length = 1;
            while (position + length < format.Length && format[position + length] == part)
            {
                length = length + 1;
            }
            // An AM/PM designator part, 't', is not selectable and reports false so navigation
            // stops there.
            if (part == 't')
            {
                return false;
            }
            DateDisplay.Focus();
            DateDisplay.Select(position, length);
            return true;
        }
        /// <summary>
        /// Starts from the exactly parsed text if valid, otherwise from SelectedDate, and adds
        /// delta in the unit named by the format letter at position. Letters not listed leave the
        /// date unchanged.
        /// </summary>
        private DateTime AddToPart(int position, int delta)
        {
            DateTime? parsed = ParseText(false);
            DateTime date = parsed.HasValue ? parsed.GetValueOrDefault() : SelectedDate;
            try
            {
                switch (DateFormat.Substring(position, 1))
                {
                    case "h":
                    case "H":
                        date = date.AddHours(delta);
                        break;
                    case "y":
                        date = date.AddYears(delta);
                        break;
                    case "M":
                        date = date.AddMonths(delta);
                        break;
                    case "m":
                        date = date.AddMinutes(delta);
                        break;
                    case "d":
                        date = date.AddDays(delta);
                        break;
                    case "s":
                        date = date.AddSeconds(delta);
                        break;
                }
            }
            catch (ArgumentException) { }
            return date;
        }
        /// <summary>
        /// The values are the step added to the index in FindNextPart, and their sign selects the
        /// backward run adjustment.
        /// </summary>
        private enum Direction: int
        {
            Previous = -1,
            Next = 1
        }
        private void DateTimePicker_Loaded(object sender, RoutedEventArgs e)
        {
            AdornerLayer layer = GetAdornerLayer(DateDisplay);
            // Without an adorner layer the picker works, but no arrows are shown and
            // IncrementSelectedPart is not reachable from the adorner.
            if (layer != null) {
                upDownAdorner = new UpDownAdorner(DateDisplay);
                layer.Add(upDownAdorner);
                upDownAdorner.Click += new Action<TextBox, int>(UpDownAdorner_Click);
            }
        }
        private void UpDownAdorner_Click(TextBox textBox, int delta)
        {
            IncrementSelectedPart(delta);
        }

        public bool IsCalendarButtonVisible
        {
            get
            {
                return PopUpCalendarButton.Visibility == Visibility.Visible;
            }
            set
            {
                // False collapses the button, so it takes no layout space.
                PopUpCalendarButton.Visibility = (!value) ? Visibility.Collapsed : Visibility.Visible;
            }
        }
        /// <summary>
        /// Reduces two-digit specifiers to one-digit ones so that text with single digits still
        /// parses, since in exact parsing "M" accepts one or two digits. Text names such as "MMM"
        /// or "ddd" are kept because the replacement would corrupt them. Example: "MM/dd/yyyy"
        /// becomes "M/d/yyyy".
        /// </summary>
        public string GetParseFormat()
        {
            if (CachedParseFormat == null)
            {
                string format = DateFormat;
                if (!format.Contains("MMM"))
                {
                    format = format.Replace("MM", "M");
                }
                if (!format.Contains("ddd"))
                {
                    format = format.Replace("dd", "d");
                }
                CachedParseFormat = format.Replace("hh", "h").Replace("HH", "H").Replace("mm", "m").Replace("ss", "s");
            }
            return CachedParseFormat;
        }
        public DateTime MinimumDate
        {
            get
            {
                return Convert.ToDateTime(GetValue(MinimumDateProperty));
            }
            set
            {
                SetValue(MinimumDateProperty, value);
            }
        }
        public DateTime MaximumDate
        {
            get
            {
                return Convert.ToDateTime(GetValue(MaximumDateProperty));
            }
            set
            {
                SetValue(MaximumDateProperty, value);
            }
        }
        public event RoutedEventHandler DateChanged
        {
            add
            {
                AddHandler(DateChangedEvent, value);
            }
            remove
            {
                RemoveHandler(DateChangedEvent, value);
            }
        }
        public event RoutedEventHandler DateFormatChanged
        {
            add
            {
                AddHandler(DateFormatChangedEvent, value);
            }
            remove
            {
                RemoveHandler(DateFormatChangedEvent, value);
            }
        }
        /// <summary>
        /// Protected, so derived controls and templates can use the mismatch flag without exposing
        /// a public setter.
        /// </summary>
        protected bool DateTextIsWrong
        {
            get
            {
                return (bool)GetValue(DateTextIsWrongProperty);
            }
            set
            {
                SetValue(DateTextIsWrongProperty, value);
            }
        }
    }
}
namespace CustomizedControl.Adorners
{
    /// <summary>
    /// Draws a pair of arrow shapes above and below the selected text of the adorned text box. The
    /// position fields are computed by UpdateArrows and read by OnRender. Click carries the text
    /// box and a delta, which DateTimePicker turns into a part increment.
    /// </summary>
    public class UpDownAdorner : Adorner
    {
        private StreamGeometry arrowGeometry = new StreamGeometry();
        private bool showArrows;
        private double arrowX;
        private double topY;
        private double bottomY;
        /// <summary>
        /// Semi-transparent white outline, alpha 64 of 255, five units wide, drawn around the Fill
        /// brush.
        /// </summary>
        public Pen ArrowPen = new Pen(new SolidColorBrush(Color.FromArgb(64, 255, 255, 255)), 5);
        public Brush Fill = Brushes.Black;
        public event Action<TextBox, int> Click;
        public UpDownAdorner(TextBox textBox) : base(textBox)
        {
            this.arrowGeometry = new StreamGeometry();
            this.arrowGeometry.FillRule = FillRule.Nonzero;
            StreamGeometryContext context = this.arrowGeometry.Open();
            using (context) { }
        }
        /// <summary>
        /// Shows arrows only while the box has focus and a non-empty selection. The top arrow sits
        /// 2 units above the first selected character and the bottom arrow 2 units below it. The x
        /// position is midway between the left edge of the first character and that of the
        /// character after the selection, which is the centre of the selection.
        /// </summary>
        private void UpdateArrows(object sender, RoutedEventArgs e)
        {
            TextBox textBox = base.AdornedElement as TextBox;
            if (textBox.IsFocused)
            {
                int start = textBox.SelectionStart;
                int length = textBox.SelectionLength;
                this.showArrows = length > 0;
                if (this.showArrows)
                {
                    Rect first = textBox.GetRectFromCharacterIndex(start);
                    Rect last = textBox.GetRectFromCharacterIndex(start + length);
                    this.topY = first.Top - 2;
                    this.bottomY = first.Bottom + 2;
                    this.arrowX = (first.Left + last.Left) / 2;
                }
            }
            else
            {
                this.showArrows = false;
            }
            // Forces OnRender to run again with the new position or visibility.
            base.InvalidateVisual();
        }
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (this.showArrows)
            {
                // The top arrow is translated to its anchor and then flipped vertically, so it
                // points the opposite way from the bottom arrow. The pops undo both transforms in
                // reverse order.
                drawingContext.PushTransform(new TranslateTransform(this.arrowX, this.topY));
                drawingContext.PushTransform(new ScaleTransform(1, -1));
                drawingContext.DrawGeometry(this.Fill, this.ArrowPen, this.arrowGeometry);
                drawingContext.Pop();
                drawingContext.Pop();
                drawingContext.PushTransform(new TranslateTransform(this.arrowX, this.bottomY));
                drawingContext.DrawGeometry(this.Fill, this.ArrowPen, this.arrowGeometry);
                drawingContext.Pop();
            }
        }
    }
}
namespace Converters
{
    /// <summary>
    /// Returns itself from ProvideValue so XAML can use it inline without a resource entry. Both
    /// directions negate, and a non-bool value makes the unboxing cast throw.
    /// </summary>
    public class InverseBooleanConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !(bool)value;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}
namespace DataConverters
{
    /// <summary>
    /// Any value that is not a string becomes null before the comparison. Hidden, unlike Collapsed,
    /// keeps the element's layout space.
    /// </summary>
    public class NoDataVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string text = value as string;
            // Compares against the string returned by vqdk.IqdW.LoadString for the key
            // IDS_NO_DATA_FOUND.
            if (text == vqdk.IqdW.LoadString("IDS_NO_DATA_FOUND"))
            {
                return Visibility.Hidden;
            }
            return Visibility.Visible;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion back ignores the input and gives Visible.
            return Visibility.Visible;
        }
    }
}
namespace NativeHelpers
{
    /// <summary>
    /// Tells the runtime to skip its security stack walk on calls into the native functions
    /// declared here.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static class CommandLineHelper
    {
        [System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint = "CommandLineToArgvW", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern IntPtr CommandLineToArgvW([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string commandLine, out int argumentCount);

        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "LocalFree", SetLastError = true)]
        private static extern IntPtr LocalFree(IntPtr memory);

        /// <summary>
        /// Splits a command line with the Windows shell's own quoting rules and copies each UTF-16
        /// argument into a managed string. A null result from the native call raises
        /// Win32Exception.
        /// </summary>
        public static string[] SplitArguments(string commandLine)
        {
            IntPtr argv = IntPtr.Zero;
            try
            {
                int count = 0;
                argv = CommandLineToArgvW(commandLine, out count);
                if (argv == System.IntPtr.Zero)
                {
                    throw new System.ComponentModel.Win32Exception();
                }
                string[] arguments = new string[count];
                for (int index = 0; index < count; index++)
                {
                    // The array holds count pointers, each pointer-size apart, so the third
                    // argument is at offset 16 in a 64-bit process and 8 in a 32-bit one.
                    IntPtr item = System.Runtime.InteropServices.Marshal.ReadIntPtr(argv, index * System.Runtime.InteropServices.Marshal.SizeOf(typeof(IntPtr)));
                    arguments[index] = System.Runtime.InteropServices.Marshal.PtrToStringUni(item);
                }
                return arguments;
            }
            finally
            {
                // CommandLineToArgvW returns a single LocalAlloc block holding the pointers and
                // the strings, so it is freed here after every string has been copied.
                LocalFree(argv);
            }
        }
    }
}
