/*
 * Turns a double into display text, choosing one of three paths by magnitude: a resource text for
 * magnitudes above 1e15, a localized string for nonzero magnitudes below 1e-15, and otherwise a
 * format string built from two localized strings around the decimal count and applied with
 * string.Format. The small static helpers wrap each step as object-returning calls that
 * FormatNumber casts back to string.
 */
using System;

namespace App.Formatting {
    internal partial class NumberFormatter {
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string FormatNumber(double value, int decimals)
        {
            string text;
            // Because the test uses the magnitude, the sign does not matter: -2e15 and 2e15 both
            // take this branch, and so does either infinity, while NaN fails both comparisons and
            // reaches the last branch.
            if (AbsoluteValue(value) > 1e+15)
            {
                text = (string)GetDefaultResource();
            }
            else if (AbsoluteValue(value) < 1e-15 && value != 0.0d)
            {
                // The value != 0.0d check keeps exact zero out of this branch, so 0 is formatted
                // normally while 1e-20 lands here.
                text = (string)GetLocalizedString(4320);
            }
            else
            {
                // The decimals count is inserted as text between the two localized pieces, so the
                // format string depends on both resources and on decimals.
                text = (string)FormatWith(
                    ConcatStrings(
                        GetLocalizedString(4326),
                        decimals.ToString(),
                        GetLocalizedString(4338)),
                    value);
            }

            return text;
        }


        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NumberFormatter() {
            InitializeDependencies();
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double AbsoluteValue(double e) {
            return Math.Abs(
                e);
        }


        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDefaultResource() {
            return UserTools
                .Properties
                .Resources
                .HugeNumberText();
        }


        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLocalizedString(int e) {
            return StringResources
                .Default
                .GetString(
                    e);
        }


        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object e, object h, object m) {
            return string
                .Concat(
                    (string)e,
                    (string)h,
                    (string)m);
        }


        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FormatWith(object e, object h) {
            // string.Format throws FormatException if the assembled string is not a valid
            // composite format.
            return string
                .Format(
                    (string)e,
                    h);
        }


        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeDependencies() {
        }
    }
}
