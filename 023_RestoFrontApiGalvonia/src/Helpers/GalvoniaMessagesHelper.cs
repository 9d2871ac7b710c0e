/*
 * Extension helpers that prepare text for the device and report API errors to the user.
 * SplitString wraps words into rows, and SplitStringWithTrimmingSize then caps the result at
 * MaxMessageSize. ShowExceptionMessage maps a FrontApiException to a resource text through
 * GetMessageFromException and shows it in an OK box through the device's Invoke.
 */
namespace Resto.Front.Api.Galvonia.Helpers
{
    using System;
    using System.Text;

    using GALVONIA.WelraNor.Hermes;

    using Resto.Front.Api.Exceptions;
    using Resto.Front.Api.Galvonia.Resources;

    internal static class GalvoniaMessagesHelper
    {
        /// <summary>
        /// Returns input unchanged when it fits, and otherwise its first maxSize characters. For
        /// example, a 120-character string with the default 113 loses its last 7. A negative
        /// maxSize throws from Remove, even for an empty string.
        /// </summary>
        public static string TrimStringSize(this string input, int maxSize = GalvoniaConsts.MaxMessageSize)
        {
            return input.Length <= maxSize ? input : input.Remove(maxSize);
        }

        /// <summary>
        /// Trimming runs after wrapping, so the inserted newLine text counts toward the cap.
        /// </summary>
        public static string SplitStringWithTrimmingSize(this string input, int length, int maxRow, string newLine)
        {
            return TrimStringSize(SplitString(input, length, maxRow, newLine));
        }

        /// <summary>
        /// Greedy word wrap on single spaces. A new row starts only when three things hold: the
        /// word would push col past length, the row is not empty, and fewer than maxRow breaks have
        /// been made. Once maxRow breaks are used, the remaining words stay on the last row. col
        /// counts word characters but not the joining spaces. With length 10, "abcde fghij" stays
        /// on one row of 11 characters, because 5 + 5 is not above 10.
        /// </summary>
        public static string SplitString(string input, int length, int maxRow, string newLine)
        {
            var sb = new StringBuilder();
            var arr = input.Split(' ');
            var row = 0;
            var col = 0;

            foreach (var w in arr)
            {
                if (maxRow > row && col + w.Length > length && col > 0)
                {
                    row++;
                    sb.Append(newLine);
                    col = 0;
                }

                // A space goes only between words within a row, so no row begins with a space
                // after a break.
                sb.Append(col > 0 ? " " : string.Empty);
                sb.Append(w);
                col += w.Length;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns a composite format, not a value. Calling string.Format on "×{0}" with 2 gives
        /// "×2".
        /// </summary>
        public static string AmountStringFormat(bool amountIndependentOfParentAmount)
        {
            return amountIndependentOfParentAmount ? "+{0}" : "×{0}";
        }

        /// <summary>
        /// The message text is computed on the calling thread; only the ShowOkMessage call is
        /// passed to device.Invoke.
        /// </summary>
        public static void ShowExceptionMessage(this IHermesDevice device, FrontApiException ex)
        {
            var message = GetMessageFromException(ex);

            device.Invoke(
                delegate
                    {
                        device.ShowOkMessage(
                            string.Format(
                                GalvoniaResources.OrderEditExceptionFormat, 
                                message));
                    });
        }

        /// <summary>
        /// Type checks run in a fixed order and the first match wins. Only
        /// PaymentActionFailedException passes its own Message through. Any unlisted type yields an
        /// empty string, so ShowExceptionMessage then formats an empty message.
        /// </summary>
        public static string GetMessageFromException(FrontApiException ex)
        {
            var res = string.Empty;

            if (ex is EntityModifiedException)
            {
                res = GalvoniaResources.EntityModifiedException;
            }
            else if (ex is CannotCreateEntityException)
            {
                res = GalvoniaResources.CannotCreateEntityException;
            }
            else if (ex is ConstraintViolationException)
            {
                res = GalvoniaResources.ConstraintViolationException;
            }
            else if (ex is EntityAlreadyInUseException)
            {
                res = GalvoniaResources.OrderLockedCommon;
            }
            else if (ex is EntityStubUsingException)
            {
                res = GalvoniaResources.EntityStubUsingException;
            }
            else if (ex is EntityUsingException)
            {
                res = GalvoniaResources.EntityUsingException;
            }
            else if (ex is PaymentTypeConfigurationException)
            {
                res = GalvoniaResources.PaymentTypeConfigurationException;
            }
            else if (ex is PermissionDeniedException)
            {
                res = GalvoniaResources.PermissionDeniedException;
            }
            else if (ex is UserSessionInvalidException)
            {
                res = GalvoniaResources.UserSessionInvalidException;
            }
            else if (ex is PaymentActionFailedException)
            {
                res = ex.Message;
            }

            return res;
        }
    }
}
