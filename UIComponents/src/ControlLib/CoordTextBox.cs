/*
 * Keeps a TextBox in a fixed-width coordinate layout and converts between that text and a signed
 * double. Setting Value or InputMode rebuilds Text through GetText from the cached _value, while
 * reading Value parses Text back through GetValue, where a trailing 3594 or 3606 suffix makes the
 * result negative. The key, mouse and text-change overrides hold a one-character selection on
 * editable positions, so typing overwrites one character at a time. They also skip separator
 * characters and limit the last position to hemisphere input. Layout pieces, number patterns and
 * letters all come from localized resource strings looked up by numeric id.
 */
using System;
using System.Windows.Forms;
using Collector;

/// <summary>
/// Specialized TextBox that formats a latitude or longitude as degrees, degrees-minutes or degrees-minutes-seconds.
/// </summary>
namespace ControlLib;

public class CoordTextBox : TextBox
{
    /// <summary>
    /// Its length is used as the number of character positions: cursor movement wraps modulo it,
    /// and index Length - 1 is treated as the hemisphere position. The code therefore assumes it
    /// matches the length of the text GetText produces for the same mode.
    /// </summary>
    private string Format => InputMode switch
    {
        CoordinateUnitFormat.DM => GetResourceString(IsLatitude ? 3420 : 3504),
        CoordinateUnitFormat.DMS => GetResourceString(IsLatitude ? 3446 : 3532),
        _ => GetResourceString(IsLatitude ? 3394 : 3476)
    };

    /// <summary>
    /// Last numeric value; GetText formats from this field, not from Text.
    /// </summary>
    private CoordinateUnitFormat _inputMode;
    private double _value;

    public bool IsLatitude { get; set; }

    public CoordinateUnitFormat InputMode
    {
        get => _inputMode;
        // The current text must be parsed with the old layout's offsets before the mode changes,
        // otherwise GetValue would read it at the new mode's positions and get a wrong value or 0.
        set
        {
            _value = GetValue();
            _inputMode = value;
            Text = GetText();
        }
    }

    public double Value
    {
        // Re-parses Text on every read so typed edits are reflected, refreshing the cache as a
        // side effect.
        get { _value = GetValue(); return _value; }
        set { _value = value; Text = GetText(); }
    }

    public CoordTextBox()
    {
        _inputMode = CoordinateUnitFormat.DD;
        IsLatitude = true;
    }

    protected override void OnGotFocus(EventArgs e)
    {
        SelectionStart = 0;
    }

    /// <summary>
    /// After any change, the selection moves to the next digit or N/S/E/W letter at or after the
    /// caret, so the next keystroke replaces that character. Separators and other characters are
    /// stepped over.
    /// </summary>
    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);

        // Numerics and direction
        for (int i = SelectionStart; i < Text.Length; i++)
        {
            static bool IsDigit(char c) => c >= '0' && c <= '9';
            static bool IsDirection(char c) => c is 'N' or 'S' or 'E' or 'W';

            if (!IsDigit(Text[i]) && !IsDirection(Text[i]))
                continue;

            SelectionStart = i;
            SelectionLength = 1;
            break;
        }

        // When the loop finds nothing, the caret stays at the end, and this wraps the selection
        // back to the first character.
        if (SelectionStart >= Format.Length)
        {
            SelectionStart = 0;
            SelectionLength = 1;
        }
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        int position;

        // Setting e.Handled suppresses the default caret move. For example, with an 11-character
        // template, Left from 0 wraps to 10, and landing on a separator steps once more.
        if (e.KeyCode == Keys.Left)
        {
            position = SelectionStart - 1;

            if (position < 0)
                position += Format.Length;

            SelectionStart = position;

            // This relies on the selection length staying at one, so SelectedText is the single
            // character at the new position.
            if (IsSeparator(SelectedText))
                SelectionStart -= 1;

            e.Handled = true;
        }
        else if (e.KeyCode == Keys.Right)
        {
            // Right wraps from the last position back to 0.
            position = SelectionStart + 1;

            if (position >= Format.Length)
                position -= Format.Length;

            SelectionStart = position;

            if (IsSeparator(SelectedText))
                SelectionStart += 1;

            e.Handled = true;
        }
        else if (e.KeyCode is Keys.Up or Keys.Down)
        {
            // Hemisphere toggle
            if (SelectionStart == Format.Length - 1)
            {
                // Toggles between the two latitude strings (3588 and 3594) or the two longitude
                // strings (3600 and 3606); text in any other form is left unchanged.
                if (SelectedText == GetResourceString(3588))
                    SelectedText = GetResourceString(3594);
                else if (SelectedText == GetResourceString(3594))
                    SelectedText = GetResourceString(3588);
                else if (SelectedText == GetResourceString(3600))
                    SelectedText = GetResourceString(3606);
                else if (SelectedText == GetResourceString(3606))
                    SelectedText = GetResourceString(3600);
            }

            e.Handled = true;
        }
        else if (e.KeyCode == Keys.Delete)
        {
            // Delete is swallowed so the text length and layout stay fixed; backspace is handled
            // in OnKeyPress instead.
            e.Handled = true;
        }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        // A click past the layout selects the hemisphere position.
        if (SelectionStart >= Format.Length)
        {
            SelectionStart = Format.Length - 1;
            SelectionLength = 1;
            return;
        }

        SelectionLength = 1;

        if (IsSeparator(SelectedText))
        {
            SelectionStart++;
            SelectionLength = 1;
        }
    }

    protected override void OnMouseUp(MouseEventArgs mevent)
    {
        // Collapses drag selections, or an empty selection, to one character.
        if (SelectionLength > 1 || SelectedText == string.Empty)
            SelectionLength = 1;

        if (IsSeparator(SelectedText))
        {
            SelectionStart++;
            SelectionLength = 1;
        }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        // During a left-button drag, the selection is kept at one character, and a separator under
        // it resets the selection to the start.
        if (e.Button != MouseButtons.Left)
            return;

        if (SelectionLength > 1)
            SelectionLength = 1;

        if (IsSeparator(SelectedText))
            SelectionStart = 0;
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        // Backspace overwrites the selected character with a filler string instead of deleting it,
        // then selects the previous position with wrap-around and separator skipping.
        void StepBack(string replacement)
        {
            e.Handled = true;

            // The target is computed before the assignment because replacing SelectedText moves
            // the caret past the inserted text. For example, with the selection at 5, the caret
            // ends at 6 and is then reset to 4.
            int position = SelectionStart - 1;
            SelectedText = replacement;

            if (position < 0)
                position += Format.Length;

            SelectionStart = position;

            if (IsSeparator(SelectedText))
                SelectionStart -= 1;
        }

        // Hemisphere
        if (SelectionStart == Format.Length - 1)
        {
            // Lowercase n and s are written directly as resource strings. Uppercase N and S stay
            // unhandled, so the default handling overwrites the selection with them, and backspace
            // resets the position to 3588.
            if (IsLatitude)
            {
                if (e.KeyChar is not ('N' or 'S' or '\b' or 'n' or 's'))
                    e.Handled = true;

                if (e.KeyChar == 'n')
                {
                    SelectedText = GetResourceString(3588);
                    e.Handled = true;
                }

                if (e.KeyChar == 's')
                {
                    SelectedText = GetResourceString(3594);
                    e.Handled = true;
                }

                if (e.KeyChar == '\b')
                    StepBack(GetResourceString(3588));
            }
            else
            {
                if (e.KeyChar is not ('E' or 'W' or '\b' or 'e' or 'w'))
                    e.Handled = true;

                // Lowercase e and w are upper-cased in place and left unhandled, so the default
                // handling types the uppercase letter.
                if (e.KeyChar == 'e')
                    e.KeyChar = 'E';

                if (e.KeyChar == 'w')
                    e.KeyChar = 'W';

                if (e.KeyChar == '\b')
                    StepBack(GetResourceString(3600));
            }

            // Returns so the digit rules below never apply at the hemisphere position.
            return;
        }

        // Numbers
        if (e.KeyChar is not (>= '0' and <= '9' or '\b'))
            e.Handled = true;

        // Backspace
        if (e.KeyChar == '\b')
            StepBack(GetResourceString(3612));
    }

    /// <summary>
    /// Reads fields at fixed character offsets for each mode; longitude layouts are one character
    /// longer because degrees take three digits. Any parse failure or text that is too short yields
    /// 0 instead of throwing.
    /// </summary>
    private double GetValue()
    {
        double num;

        switch (InputMode)
        {
            case CoordinateUnitFormat.DD when IsLatitude:
                {
                    try
                    {
                        // Parsing uses the current culture.
                        num = double.Parse(Text.Substring(0, 9));
                        if (Text.Substring(Text.Length - 1, 1).Equals(GetResourceString(3594)))
                            num = -num;
                    }
                    catch
                    {
                        num = 0.0;
                    }

                    break;
                }
            case CoordinateUnitFormat.DD:
                {
                    try
                    {
                        num = double.Parse(Text.Substring(0, 10));
                        if (Text.Substring(Text.Length - 1, 1).Equals(GetResourceString(3606)))
                            num = -num;
                    }
                    catch
                    {
                        num = 0.0;
                    }

                    break;
                }
            case CoordinateUnitFormat.DM when IsLatitude:
                {
                    try
                    {
                        // Degrees come from characters 0-1 and minutes from 3-8. For example, 45
                        // and 30.0 give 45 + 30/60 = 45.5.
                        int degrees = int.Parse(Text.Substring(0, 2));
                        double minutes = double.Parse(Text.Substring(3, 6));
                        num = degrees + minutes / 60.0;
                        if (Text.Substring(Text.Length - 1, 1).Equals(GetResourceString(3594)))
                            num = -num;
                    }
                    catch
                    {
                        num = 0.0;
                    }

                    break;
                }
            case CoordinateUnitFormat.DM:
                {
                    try
                    {
                        int degrees = int.Parse(Text.Substring(0, 3));
                        double minutes = double.Parse(Text.Substring(4, 6));
                        num = degrees + minutes / 60.0;
                        if (Text.Substring(Text.Length - 1, 1).Equals(GetResourceString(3606)))
                            num = -num;
                    }
                    catch
                    {
                        num = 0.0;
                    }

                    break;
                }
            // Any latitude mode other than DD and DM is parsed as degrees-minutes-seconds. For
            // example, 45, 30 and 36.00 give 45 + 0.5 + 0.01 = 45.51.
            case var _ when IsLatitude:
                {
                    try
                    {
                        int degrees = int.Parse(Text.Substring(0, 2));
                        double minutes = double.Parse(Text.Substring(3, 2));
                        double seconds = double.Parse(Text.Substring(6, 5));
                        num = degrees + minutes / 60.0 + seconds / 3600.0;
                        if (Text.Substring(Text.Length - 1, 1).Equals(GetResourceString(3594)))
                            num = -num;
                    }
                    catch
                    {
                        num = 0.0;
                    }

                    break;
                }
            // Any longitude mode other than DD and DM is parsed here with offsets one character
            // later.
            default:
                {
                    try
                    {
                        int degrees = int.Parse(Text.Substring(0, 3));
                        double minutes = double.Parse(Text.Substring(4, 2));
                        double seconds = double.Parse(Text.Substring(7, 5));
                        num = degrees + minutes / 60.0 + seconds / 3600.0;
                        if (Text.Substring(Text.Length - 1, 1).Equals(GetResourceString(3606)))
                            num = -num;
                    }
                    catch
                    {
                        num = 0.0;
                    }

                    break;
                }
        }

        return num;
    }

    private string GetText()
    {
        // Formats the magnitude and carries the sign only in the hemisphere suffix; zero counts as
        // non-negative.
        double num = Math.Abs(_value);
        string hemisphere = IsLatitude
            ? (_value >= 0.0 ? GetResourceString(3588) : GetResourceString(3594))
            : (_value >= 0.0 ? GetResourceString(3600) : GetResourceString(3606));

        if (InputMode == CoordinateUnitFormat.DD)
        {
            return num.ToString(GetResourceString(IsLatitude ? 3618 : 3678)) +
                   GetResourceString(3564) +
                   hemisphere;
        }

        int degrees = (int)num;

        if (InputMode == CoordinateUnitFormat.DM)
        {
            // For example, 45.51 gives degrees 45 and minutes 0.51 × 60 = 30.6.
            double minutes = (num - degrees) * 60.0;

            return degrees.ToString(GetResourceString(IsLatitude ? 3640 : 3702)) +
                   GetResourceString(3564) +
                   minutes.ToString(GetResourceString(3648)) +
                   GetResourceString(3570) +
                   hemisphere;
        }

        // Continuing the example, whole minutes are 30 and seconds are (30.6 - 30) × 60 = 36. The
        // casts truncate, which is exact here because num is non-negative.
        int wholeMinutes = (int)((num - degrees) * 60.0);
        double seconds = ((num - degrees) * 60.0 - wholeMinutes) * 60.0;

        return degrees.ToString(GetResourceString(IsLatitude ? 3640 : 3702)) +
               GetResourceString(3564) +
               wholeMinutes.ToString(GetResourceString(3640)) +
               GetResourceString(3570) +
               seconds.ToString(GetResourceString(3664)) +
               GetResourceString(3576) +
               hemisphere;
    }

    /// <summary>
    /// Compares against four resource strings, so it only matches a selection equal to one of them.
    /// </summary>
    private static bool IsSeparator(string text) =>
        text == GetResourceString(3564) ||
        text == GetResourceString(3570) ||
        text == GetResourceString(3576) ||
        text == GetResourceString(3582);

    /// <summary>
    /// Casts whatever the localizer returns to string.
    /// </summary>
    internal static string GetResourceString(int id) =>
        (string)ResourceAccess.Localizer.Get(id);
}
