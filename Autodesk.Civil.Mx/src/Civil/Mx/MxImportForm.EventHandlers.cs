/*
 * Handles the events of the import dialog: toolstrip selection and deselection of elements,
 * opening a file, running the import, help, resetting options, layer mask and point folder
 * choices, and tab changes. Most handlers rebuild `importOptions` from the controls with
 * `GetImportOptions` and publish the result to `Gio.OptionsImport`. When `RequiresScan` reports
 * that the new options differ from the current ones, a handler refreshes the `reader` and calls
 * `StartFileScan`. Selection handlers act on `selectedModel` when the scope combo is at index 0,
 * and otherwise call the overload that takes no model.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using Autodesk.CVE.Data.Mx;
using Autodesk.Civil.GenIO;

namespace Autodesk.Civil.Mx {
	public partial class MxImportForm : Form {

		#region Toolstrip Event Handlers

		/// <summary>
		/// Deselecting resets elements of the chosen type to the plain `ImageIndexElementOk` icon.
		/// In model scope it does nothing when no model is selected, and it refreshes only that
		/// model's status.
		/// </summary>
		private void tsbDeselectElementsByType_Click(object sender, EventArgs e) {
			if (tscbSelection.SelectedIndex == 0) {
				if (selectedModel != null) {
					SelectElements(selectedModel, (MxElementType)tscbElementType.SelectedItem, false, ImageIndexElementOk);
					UpdateModelSelectionStatus(selectedModel);
				}
			} else {
				SelectElements((MxElementType)tscbElementType.SelectedItem, false, ImageIndexElementOk);
			}
		}


		/// <summary>
		/// An empty mask makes the click a no-op in both scopes; matching elements are marked
		/// selected.
		/// </summary>
		private void tsbSelectElementsByMask_Click(object sender, EventArgs e) {
			if (!string.IsNullOrEmpty(tstbElementMask.Text)) {
				if (tscbSelection.SelectedIndex == 0) {
					if (selectedModel != null) {
						SelectElements(selectedModel, tstbElementMask.Text, true, ImageIndexElementOkSelected);
						UpdateModelSelectionStatus(selectedModel);
					}
				} else {
					SelectElements(tstbElementMask.Text, true, ImageIndexElementOkSelected);
				}
			}
		}


		/// <summary>
		/// Mirrors the mask selection with `false` and the unselected icon.
		/// </summary>
		private void tsbDeselectElementsByMask_Click(object sender, EventArgs e) {
			if (!string.IsNullOrEmpty(tstbElementMask.Text)) {
				if (tscbSelection.SelectedIndex == 0) {
					if (selectedModel != null) {
						SelectElements(selectedModel, tstbElementMask.Text, false, ImageIndexElementOk);
						UpdateModelSelectionStatus(selectedModel);
					}
				} else {
					SelectElements(tstbElementMask.Text, false, ImageIndexElementOk);
				}
			}
		}


		/// <summary>
		/// Cancelling the dialog changes nothing. After OK, the file name and folder are stored in
		/// `Gio` even when no rescan follows.
		/// </summary>
		private void tsbOpen_Click(object sender, EventArgs e) {
			var openFileDialog = new OpenFileDialog {
				InitialDirectory = Gio.MxPath,
				DefaultExt = Localizer.GetString("OFDDefaultExtension"),
				Title = Localizer.GetString("OFDImportFile"),
				Filter = Localizer.GetString("OFDFilter"),
				FilterIndex = 0
			};

			if (openFileDialog.ShowDialog() == DialogResult.OK) {
				ImportOptions tempOptions = GetImportOptions();
				tempOptions.FileName = openFileDialog.FileName;
				Gio.FileName = openFileDialog.FileName;
				Gio.MxPath = Path.GetDirectoryName(openFileDialog.FileName);

				// A rescan happens when the options, including the new file name, differ from the
				// current ones, or when no models are listed yet. Reopening the same file with
				// unchanged options after a scan therefore does nothing.
				if (importOptions.RequiresScan(tempOptions) || (lvModels.Items.Count == 0)) {
					reader.Data.Clear();

					// Forces a full collection and waits for finalizers right after the reader's
					// data is cleared, before a new scan fills it again.
					GC.Collect();
					GC.WaitForPendingFinalizers();

					Text = Localizer.GetString("SUIFormCaption") + " : " + Path.GetFileName(Gio.FileName);

					// The new options must replace the current ones, be assigned to the reader and
					// be published globally before `StartFileScan` runs.
					importOptions = tempOptions;
					importOptions.Assign(reader);
					Gio.OptionsImport = importOptions;

					tcMain.SelectedIndex = TabSelection;
					StartFileScan();
				}
			}
		}


		/// <summary>
		/// Validation and the missing table file warning come first; answering No stops the import.
		/// </summary>
		private void btnImport_Click(object sender, EventArgs e) {
			if (!ValidateOptions()) {
				return;
			}

			if (!File.Exists(Gio.OptionsImport.LayerMatcher.ConfigurationFile)) {
				if (MessageBox.Show(Localizer.GetString("SUIWarningImporterMissingTableFile"),
						Localizer.GetString("SUIWarningImporter"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
					return;
				}
			}

			// Options are written to the registry before the selection check, so they persist even
			// when nothing is selected.
			ImportOptionsToRegistry();

			if (reader.NumberOfSelectedElements == 0) {
				MessageBox.Show(Localizer.GetString("ErrSelectionErrorNoneSelected"), Localizer.GetString("ErrSelectionErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			Read();
		}


		/// <summary>
		/// Looks for the help PDF in a `Help` folder beside the executing assembly. Shell execute
		/// opens it with the system's associated viewer.
		/// </summary>
		private void ShowHelp() {
			string executablePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			string helpFilePath = Path.Combine(executablePath, "Help", "GenioC3D.pdf");

			if (!File.Exists(helpFilePath)) {
				var message = string.Format(CultureInfo.InvariantCulture, Localizer.GetString("ErrFileCannotFind"), helpFilePath);
				MessageBox.Show(message, Localizer.GetString("ErrCannotFindFileTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			} else {
				Process.Start(new ProcessStartInfo { FileName = helpFilePath, UseShellExecute = true });
			}
		}


		private void MxImportForm_HelpRequested(object sender, HelpEventArgs hlpevent) {
			ShowHelp();
			// Marking the event handled stops it from being passed to parent controls.
			hlpevent.Handled = true;
		}


		private void btnHelp_Click(object sender, EventArgs e) {
			ShowHelp();
		}


		private void btnReset_Click(object sender, EventArgs e) {
			if (MessageBox.Show(Localizer.GetString("AskResetOptionsToDefaults"), Localizer.GetString("SUITabOptions"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				// Restores the controls first, then rebuilds `importOptions` from them so that the
				// registry receives the defaults.
				InitializeOptions();
				EnableDisableOptionControls();
				importOptions = GetImportOptions();
				ImportOptionsToRegistry();
			}
		}

		#endregion

		#region GroupBoxLayers

		/// <summary>
		/// All of the layer and site radio buttons only refresh which option controls are enabled.
		/// </summary>
		private void rbLayersFromVariables_CheckedChanged(object sender, EventArgs e) {
			EnableDisableOptionControls();
		}

		private void rbLayersAssign_CheckedChanged(object sender, EventArgs e) {
			EnableDisableOptionControls();
		}


		private void rbLayersFromLabels_CheckedChanged(object sender, EventArgs e) {
			EnableDisableOptionControls();
		}


		private void rbSitesFromVariables_CheckedChanged(object sender, EventArgs e) {
			EnableDisableOptionControls();
		}


		private void rbSitesAssign_CheckedChanged(object sender, EventArgs e) {
			EnableDisableOptionControls();
		}


		private void rbSitesSiteless_CheckedChanged(object sender, EventArgs e) {
			EnableDisableOptionControls();
		}


		private void btnLayersLoad_Click(object sender, EventArgs e) {
			var openFileDialog = new OpenFileDialog {
				DefaultExt = Localizer.GetString("OFDDefaultLayerMaskExtension"),
				Title = Localizer.GetString("OFDLoadLayerMask"),
				Filter = Localizer.GetString("OFDLayerMaskFilter"),
				FilterIndex = 0,
				InitialDirectory = Path.GetDirectoryName(lblLayerLabelMaskFile.Tag.ToString())
			};

			if (openFileDialog.ShowDialog() == DialogResult.OK) {
				lblLayerLabelMaskFile.Tag = openFileDialog.FileName;
				lblLayerLabelMaskFile.Text = PathShortener(openFileDialog.FileName, lblLayerLabelMaskFile.Width, lblLayerLabelMaskFile.Font, TextFormatFlags.PathEllipsis);
			}

			// Runs even when the dialog is cancelled, so the mask list view is refilled from the
			// current options.
			importOptions = GetImportOptions();
			importOptions.LayerMatcher.FillListView(lvLayerMasks);
			Gio.OptionsImport = importOptions;
		}

		#endregion

		#region GroupBoxPointFiles

		private void btnSetPointFileFolder_Click(object sender, EventArgs e) {
			var folderDialog = new FolderBrowserDialog {
				ShowNewFolderButton = true,
				Description = Localizer.GetString("FBTitleDefaultPointFileFolder"),
			};

			if (folderDialog.ShowDialog() == DialogResult.OK) {
				lblPointFilesFolder.Tag = folderDialog.SelectedPath;
				lblPointFilesFolder.Text = PathShortener(folderDialog.SelectedPath, lblPointFilesFolder.Width, lblPointFilesFolder.Font, TextFormatFlags.PathEllipsis);
			}

			// Runs even when the dialog is cancelled; `GetImportOptions` picks up the folder held
			// in the label's `Tag`.
			importOptions = GetImportOptions();
			Gio.OptionsImport = importOptions;
		}

		#endregion

		#region Mask Configurations

		private void btnLayersEdit_Click(object sender, EventArgs e) {
			try {
				using var processMaskEdit = new Process {
					StartInfo = { FileName = importOptions.LayerMatcher.ConfigurationFile, UseShellExecute = true }
				};
				// Blocks until a newly started editor closes, so the reload below sees the saved
				// edits; an editor instance that takes the file over starts no process to wait for.
				if (processMaskEdit.Start()) {
					processMaskEdit.WaitForExit();
				}

				// Reloads the configuration after editing so the list view shows the saved masks.
				// Any failure, including a failed start, is shown in `MxExceptionForm`.
				importOptions = GetImportOptions();
				importOptions.LayerMatcher.FillListView(lvLayerMasks);
				Gio.OptionsImport = importOptions;
			} catch (Exception ex) {
				new MxExceptionForm(ex).ShowDialog();
			}
		}

		#endregion

		private void tcMain_SelectedIndexChanged(object sender, EventArgs e) {
			// While `allowFormClosing` is false, any tab change is reverted to the selection tab.
			if (!allowFormClosing) {
				tcMain.SelectedIndex = TabSelection;
				return;
			}

			if (tcMain.SelectedIndex == TabSelection) {
				string fileName = importOptions.FileName;

				if (!string.IsNullOrEmpty(fileName)) {
					ImportOptions tempOptions = GetImportOptions();
					tempOptions.FileName = fileName;

					// Returning to the selection tab rescans only when a file has been loaded and
					// the options changed on the other tabs differ from those of the last scan.
					if (importOptions.RequiresScan(tempOptions)) {
						importOptions = tempOptions;
						importOptions.Assign(reader);
						Gio.OptionsImport = importOptions;

						StartFileScan();
					}
				}
			}
		}

		/// <summary>
		/// Releases designer components only on explicit disposal, not from a finalizer.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
