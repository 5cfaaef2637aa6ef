/*
 * A dialog for editing a string label, a model name and optional station interval overrides,
 * seeded from constructor arguments. Typing into either text box filters and truncates the text on
 * the spot. Clicking OK checks the label and keeps the dialog open if the check fails, and the
 * checkbox switches the interval controls on and off.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Autodesk.Civil.GenIO
{
	public partial class LabelEditor : Form
	{
		public LabelEditor(string stringLabel, string ModelName, bool useStationIntervalOverride, double stationInterval, double stationIntervalSpirals)
		{
			Initialize(stringLabel, ModelName, useStationIntervalOverride, stationInterval, stationIntervalSpirals);
		}

		/// <summary>
		/// InitializeComponent must run first so the controls exist before text and values are set.
		/// Both intervals must lie within the designer's 1 to 1000 range, or setting Value throws.
		/// </summary>
		private void Initialize(string stringLabel, string ModelName, bool useStationIntervalOverride, double stationInterval, double stationIntervalSpirals)
		{
			InitializeComponent();
			LocalizeUI();

			tbStringLabel.Text = stringLabel;
			tbModelName.Text = ModelName;

			cbxStationInterval.Checked = useStationIntervalOverride;
			// Called directly because setting Checked to an unchanged false raises no
			// CheckedChanged.
			enableStationIntervalControls();

			nudStationInterval.Value = (decimal)stationInterval;
			nudStationIntervalSpirals.Value = (decimal)stationIntervalSpirals;
		}

		private void LocalizeUI()
		{
			this.Text = Localizer.GetString("SUIExportFormCaption");
			this.lbStringLabel.Text = Localizer.GetString("SUIStoredStringLabel");
			this.lbModelName.Text = Localizer.GetString("SUIStoredModelName");
			this.cbxStationInterval.Text = Localizer.GetString("SUIExportOptionsUseStationOverride");
			this.lblStationInterval.Text = Localizer.GetString("SUIExportOptionsLabelStationInterval");
			this.lblStationIntervalSpirals.Text = Localizer.GetString("SUIExportOptionsLabelStationIntervalSpirals");
			this.btnOk.Text = Localizer.GetString("SUIButtonOK");
			this.btnCancel.Text = Localizer.GetString("SUIButtonCancel");
		}

		private void tbStringLabel_TextChanged(object sender, EventArgs e)
		{
			// Setting Text here raises TextChanged again, but the second pass changes nothing, so
			// it stops. With upper casing, "m-12345" becomes "M12345", then "M123".
			tbStringLabel.Text = Regex.Replace(tbStringLabel.Text, @"[^A-Za-z0-9]", "");

			if (tbStringLabel.Text.Length > 4)
			{
				tbStringLabel.Text = tbStringLabel.Text.Remove(4);
			}

			// keepin' the cursor at the end of the line (http://stackoverflow.com/a/25255694)
			if (tbStringLabel.Text.Length > 0)
			{
				// Reassigning Text moves the caret to the start, so it is put back at the end.
				tbStringLabel.SelectionStart = tbStringLabel.Text.Length;
				tbStringLabel.SelectionLength = 0;
			}
		}

		private void tbModelName_TextChanged(object sender, EventArgs e)
		{
			tbModelName.Text = Regex.Replace(tbModelName.Text, @"[^A-Za-z0-9 ]", "");
			// Only spaces remain after the first pass, so runs like "A   B" collapse to "A B".
			tbModelName.Text = Regex.Replace(tbModelName.Text, @"\s+", " ");
		
			if (tbModelName.Text.Length > 26)
			{
				tbModelName.Text = tbModelName.Text.Remove(26);
			}

			// keepin' the cursor at the end of the line (http://stackoverflow.com/a/25255694)
			if (tbModelName.Text.Length > 0)
			{
				tbModelName.SelectionStart = tbModelName.Text.Length;
				tbModelName.SelectionLength = 0;
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// An empty label is accepted. Any other label must have exactly four characters.
			// Setting None cancels the close that btnOk's DialogResult.OK would cause.
			if (tbStringLabel.Text.Length != 0 && tbStringLabel.Text.Length != 4)
			{
				MessageBox.Show(Localizer.GetString("ErrStringLabelCharCount"), this.Text);
				this.DialogResult = DialogResult.None;
				return;
			}

			if (tbStringLabel.Text.Length > 0 && tbStringLabel.Text.Substring(0,1).ToUpper() != "M")
			{
				MessageBox.Show(Localizer.GetString("ErrStringLabelInitialChar"), this.Text);
				this.DialogResult = DialogResult.None;
			}
		}

		private void cbxStationInterval_CheckedChanged(object sender, EventArgs e)
		{
			enableStationIntervalControls();
		}

		private void enableStationIntervalControls()
		{
			// Chained assignment gives both labels and both spinners the checkbox state.
			this.lblStationInterval.Enabled = this.lblStationIntervalSpirals.Enabled = cbxStationInterval.Checked;
			this.nudStationInterval.Enabled = this.nudStationIntervalSpirals.Enabled = cbxStationInterval.Checked;
		}
	}
}
