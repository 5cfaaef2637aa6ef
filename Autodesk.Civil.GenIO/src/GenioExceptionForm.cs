/*
 * Shows an error dialog with a source line, a message line and a read-only details box. A
 * GenioException goes through FormatException, which builds the details text from three parts: a
 * header naming the error reason, a section chosen by that reason, and the exception's ToString
 * output. Any other Exception shows its Source, Message and ToString directly. Each section helper
 * only appends lines to the StringBuilder it is passed, and most of their wording comes from
 * Localizer keys.
 */
using System;
using System.Text;
using System.Windows.Forms;

// Add Autodesk.CVE Library Support
using Autodesk.CVE.Data.GenIO;

namespace Autodesk.Civil.GenIO
{
    public partial class GenioExceptionForm: Form
    {
        #region Constructors

        public GenioExceptionForm(GenioException ex)
        {
            Initialize();
            FormatException(ex);
        }

        /// <summary>
        /// A null Source leaves the source label empty, since a WinForms Label shows null text as
        /// an empty string.
        /// </summary>
        public GenioExceptionForm(Exception ex)
        {
            Initialize();

            labelSource.Text = ex.Source;
            labelMessage.Text = ex.Message;
            rtbDetails.Text = ex.ToString();
        }

        /// <summary>
        /// Must run before any control is touched, because the labels and details box exist only
        /// after InitializeComponent.
        /// </summary>
        private void Initialize()
        {
            InitializeComponent();

            Text = Localizer.GetString("EUIFormCaption");
            labelSource.Text = Localizer.GetString("EUILabelSource");
            labelMessage.Text = Localizer.GetString("EUILabelMessage");
        }

        #endregion

        #region Format Exceptions

        private void FormatException(GenioException ex)
        {
            labelSource.Text = ex.ErrorReason.ToString();
            labelMessage.Text = ex.Message;

            StringBuilder sb = new StringBuilder();

            // Example: ErrorReason Model gives the header line "--- Model Exception ---" followed
            // by a blank line.
            sb.AppendFormat("--- {0} Exception ---\n\n", ex.ErrorReason);
            
            // Reasons not listed here add no section, so the details hold only the header and the
            // exception data.
            switch (ex.ErrorReason)
            {
                case GenioErrorReason.Format:
                    FormatExceptionFormatParser(ref ex, ref sb);
                    break;
                case GenioErrorReason.Generation:
                case GenioErrorReason.LabelSetStyle:
                case GenioErrorReason.Query:
                case GenioErrorReason.ExpressionParser:
                    FormatExceptionParserLineNumberOnly(ref ex, ref sb);
                    break;
                case GenioErrorReason.Reader:
                    FormatExceptionReader(ref sb);
                    break;
                case GenioErrorReason.Model:
                    FormatExceptionModel(ref ex, ref sb);
                    break;
                case GenioErrorReason.Element:
                    FormatExceptionElement(ref ex, ref sb);
                    break;
            }

            // Added after the reason-specific section, so the exception's ToString output always
            // ends the details text.
            sb.Append("\n--- Exception Data ---\n\n");
            sb.Append(ex.ToString());

            rtbDetails.Text = sb.ToString();
        }

        /// <summary>
        /// Writes the line number of the option that raised the error and, when that option is an
        /// OptionFormat, its node count. With no option attached it writes a single fallback note
        /// instead.
        /// </summary>
        private static void FormatExceptionFormatParser(ref GenioException ex, ref StringBuilder sb)
        {
            if (ex.GenioOption != null)
            {
                // The localized text is used as a composite format string with the line number as
                // argument {0}. Stray braces in the translation would make AppendFormat throw.
                sb.AppendFormat(Localizer.GetString("EUIEncounteredAtLine") + "\n", ex.GenioOption.Offset.LineNumber);

                OptionFormat optionFormat = ex.GenioOption as OptionFormat;
                if (optionFormat != null)
                {
                    sb.AppendFormat(Localizer.GetString("EUIFormatNodeCount") + "\n", optionFormat.NodeCount);
                }
            }
            else
            {
                sb.Append(Localizer.GetString("EUIMinorOptionNotAssigned") + "\n");
            }
        }

        /// <summary>
        /// Same as the format case without the node count; shared by four error reasons.
        /// </summary>
        private static void FormatExceptionParserLineNumberOnly(ref GenioException ex, ref StringBuilder sb)
        {
            if (ex.GenioOption != null)
            {
                sb.AppendFormat(Localizer.GetString("EUIEncounteredAtLine") + "\n", ex.GenioOption.Offset.LineNumber);
            }
            else
            {
                sb.Append(Localizer.GetString("EUIMinorOptionNotAssigned") + "\n");
            }
        }

        /// <summary>
        /// Adds only a note pointing to the inner exception; nothing is read from the exception
        /// itself.
        /// </summary>
        private static void FormatExceptionReader(ref StringBuilder sb)
        {
            sb.Append(Localizer.GetString("EUICheckInnerException") + "\n");
        }

        /// <summary>
        /// With no model attached, nothing is appended. Otherwise the model name is followed by
        /// seven short-labelled lines of status and counts.
        /// </summary>
        private static void FormatExceptionModel(ref GenioException ex, ref StringBuilder sb)
        {
            if (ex.Model != null)
            {
                sb.AppendFormat(Localizer.GetString("EUIModelName") + "\n", ex.Model.Name);
                sb.AppendFormat("IV : {0}\n", ex.Model.IsValid);
                sb.AppendFormat("EC : {0}\n", ex.Model.ErrorCondition);
                sb.AppendFormat("ST : {0}\n", ex.Model.Status);
                sb.AppendFormat("SC : {0}\n", ex.Model.ElementCount);
                sb.AppendFormat("IS : {0}\n", ex.Model.InvalidElementCount);
                sb.AppendFormat("US : {0}\n", ex.Model.UnsupportedElementCount);
                sb.AppendFormat("VS : {0}\n", ex.Model.ValidSupportedElementCount);
            }
        }

        /// <summary>
        /// With no element attached, nothing is appended. Otherwise the element name is followed by
        /// five labelled lines, the last giving its source line number.
        /// </summary>
        private static void FormatExceptionElement(ref GenioException ex, ref StringBuilder sb)
        {
            if (ex.Element != null)
            {
                sb.AppendFormat(Localizer.GetString("EUIElementName") + "\n", ex.Element.Name);
                sb.AppendFormat("ET : {0}\n", ex.Element.ElementType);
                sb.AppendFormat("EC : {0}\n", ex.Element.ErrorCondition);
                sb.AppendFormat("IS : {0}\n", ex.Element.IsSupported);
                sb.AppendFormat("IV : {0}\n", ex.Element.IsValid);
                sb.AppendFormat("LN : {0}\n", ex.Element.Offset.LineNumber);
            }
        }

        #endregion
    }
}
