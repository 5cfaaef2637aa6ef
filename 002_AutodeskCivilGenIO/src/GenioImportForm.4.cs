using System;
using System.Buffers;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Autodesk.CVE.Data.GenIO;
using Autodesk.Civil.GenIO.Properties;

namespace Autodesk.Civil.GenIO {
  public partial class GenioImportForm : Form {

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The hideBadModels flag is true while invalid models are kept out of the list. Each click
    /// flips it and swaps the toolbar image to match. Shown invalid models are appended at the end
    /// of the list rather than in file order.
    /// </summary>
    private void tsbHideBadModels_Click(object sender, EventArgs e) {
      try {
        if (hideBadModels) {
          lvModels.BeginUpdate();
          // Only models with IsValid false are added or removed here, so valid models keep their
          // place in the list.
          for (int i = 0; i < reader.Data.ModelCount; i++) {
            var m = reader.Data[i];
            if (!m.IsValid) {
              lvModels.Items.Add(GetModelListItem(m));
            }
          }
          lvModels.EndUpdate();
          hideBadModels = false;
          tsbHideBadModels.Image = Properties.Resources.Invalid_Show;
        } else {
          lvModels.BeginUpdate();
          for (int i = 0; i < reader.Data.ModelCount; i++) {
            var m = reader.Data[i];
            if (!m.IsValid) {
              lvModels.Items.Remove(GetModelListItem(m));
            }
          }
          lvModels.EndUpdate();
          hideBadModels = true;
          tsbHideBadModels.Image = Properties.Resources.Invalid_Hide;
        }
      } catch (GenioException ex) {
        new GenioExceptionForm(ex).ShowDialog();
      } catch (Exception ex) {
        new GenioExceptionForm(ex).ShowDialog();
      }
    }

    private void tsbHideBadElements_Click(object sender, EventArgs e) {
      try {
        // Elements count as bad when they are invalid or unsupported. Without a selected model
        // only the flag and image change, and the list is left as it is.
        if (hideBadElements) {
          if (selectedModel is not null) {
            lvElements.BeginUpdate();
            for (int i = 0; i < selectedModel.ElementCount; i++) {
              var em = selectedModel[i];
              if (!em.IsValid || !em.IsSupported) {
                lvElements.Items.Add(GetElementListItem(em));
              }
            }
            lvElements.EndUpdate();
          }
          hideBadElements = false;
          tsbHideBadElements.Image = Properties.Resources.Invalid_Show;
        } else {
          if (selectedModel is not null) {
            lvElements.BeginUpdate();
            for (int i = 0; i < selectedModel.ElementCount; i++) {
              var em = selectedModel[i];
              if (!em.IsValid || !em.IsSupported) {
                lvElements.Items.Remove(GetElementListItem(em));
              }
            }
            lvElements.EndUpdate();
          }
          hideBadElements = true;
          tsbHideBadElements.Image = Properties.Resources.Invalid_Hide;
        }
      } catch (GenioException ex) {
        new GenioExceptionForm(ex).ShowDialog();
      } catch (Exception ex) {
        new GenioExceptionForm(ex).ShowDialog();
      }
    }

    private void tsbSelectElementsByType_Click(object sender, EventArgs e) {
      // Selection index 0 limits the action to the selected model. Any other index applies it to
      // elements across all models.
      if (0 == this.tscbSelection.SelectedIndex) {
        if (selectedModel is not null) {
          SelectElements(selectedModel, (GenioElementType)(this.tscbElementType.SelectedItem!), true, 3);
        }
      } else {
        SelectElements((GenioElementType)(this.tscbElementType.SelectedItem!), true, 3);
      }
    }

    private void tsbDeselectElementsByType_Click(object sender, EventArgs e) {
      if (0 == this.tscbSelection.SelectedIndex) {
        if (selectedModel is not null) {
          SelectElements(selectedModel, (GenioElementType)(this.tscbElementType.SelectedItem!), false, 2);
        }
      } else {
        SelectElements((GenioElementType)(this.tscbElementType.SelectedItem!), false, 2);
      }
    }

    private void tsbSelectElementsByMask_Click(object sender, EventArgs e) {
      // An empty mask does nothing, in either scope.
      if (!String.IsNullOrEmpty(this.tstbElementMask.Text)) {
        if (0 == this.tscbSelection.SelectedIndex) {
          if (selectedModel is not null) {
            SelectElements(selectedModel, this.tstbElementMask.Text, true, 3);
          }
        } else {
          SelectElements(this.tstbElementMask.Text, true, 3);
        }
      }
    }

    private void tsbDeselectElementsByMask_Click(object sender, EventArgs e) {
      if (!String.IsNullOrEmpty(this.tstbElementMask.Text)) {
        if (0 == this.tscbSelection.SelectedIndex) {
          if (selectedModel is not null) {
            SelectElements(selectedModel, this.tstbElementMask.Text, false, 2);
          }
        } else {
          SelectElements(this.tstbElementMask.Text, false, 2);
        }
      }
    }

    private void tsbOpen_Click(object sender, EventArgs e) {
      var ofd = new System.Windows.Forms.OpenFileDialog() {
        InitialDirectory = Gio.GenioPath,
        DefaultExt = Localizer.GetString("OFDDefaultExtension"),
        Title = Localizer.GetString("OFDImportFile"),
        Filter = Localizer.GetString("OFDFilter"),
        FilterIndex = 0
      };
      var dialogResult = ofd.ShowDialog();
      if (dialogResult == DialogResult.OK)  {
        var options = GetImportOptions();
        options.FileName = ofd.FileName;
        // The file name and folder are stored even when no rescan follows, so the next open dialog
        // starts in this folder.
        Gio.FileName = ofd.FileName;
        Gio.GenioPath = Path.GetDirectoryName(ofd.FileName);
        // A rescan happens only when the new options call for one or no models are listed yet.
        if (importOptions.RequiresScan(options) == true || lvModels.Items.Count == 0) {
          // Old data is cleared and collected before scanning, so two files' data are not held at
          // once.
          reader.Data.Clear();
          GC.Collect();
          GC.WaitForPendingFinalizers();
          this.Text = Localizer.GetString("SUIFormCaption") + " : " + Path.GetFileName(Gio.FileName);
          // importOptions must be replaced and assigned to the reader before StartFileScan, so the
          // scan uses the new options.
          importOptions = options;
          importOptions.Assign(reader);
          Gio.OptionsImport = importOptions;
          this.tcMain.SelectedIndex = 0;
          StartFileScan();
        }
      }
    }

    private void btnImport_Click(object sender, EventArgs e) {
      if (ValidateOptions() == false) {
        return;
      }
      // A missing layer table only warns, and the user may import anyway.
      if (File.Exists(Gio.OptionsImport.LayerMatcher.ConfigurationFile) == false) {
        if (MessageBox.Show(Localizer.GetString("SUIWarningImporterMissingTableFile"), Localizer.GetString("SUIWarningImporter"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) {
          return;
        }
      }
      // Options are saved before the selection check, so they persist even when nothing is
      // selected.
      ImportOptionsToRegistry();
      if (reader.NumberOfSelectedElements == 0) {
        MessageBox.Show(Localizer.GetString("ErrSelectionErrorNoneSelected"), Localizer.GetString("ErrSelectionErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }
      this.Read();
    }

    private void ShowHelp() {
      // The help file is looked up in a Help folder next to this assembly.
      string pdfFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)!, "Help", "GenioC3D.pdf");
      if(File.Exists(pdfFile) == false) {
        MessageBox.Show(
          string.Format(CultureInfo.InvariantCulture, Localizer.GetString("ErrFileCannotFind"), pdfFile),
          Localizer.GetString("ErrCannotFindFileTitle"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Error
        );
        return;
      }
      // UseShellExecute is needed to open the PDF with its associated viewer, since .NET defaults
      // it to false.
      Process.Start(new ProcessStartInfo() { FileName = pdfFile, UseShellExecute = true });
    }

    private void GenioImportForm_HelpRequested(object sender, HelpEventArgs hlpevent) {
      this.ShowHelp();
      // Marking the event handled stops it from reaching parent controls.
      hlpevent.Handled = true;
    }

    private void btnHelp_Click(object sender, EventArgs e) {
      this.ShowHelp();
    }

    private void btnReset_Click(object sender, EventArgs e) {
      if (MessageBox.Show(Localizer.GetString("AskResetOptionsToDefaults"), Localizer.GetString("SUITabOptions"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
        // Controls are reset first, then read back into importOptions and saved, so the stored
        // options match the defaults shown.
        InitializeOptions();
        EnableDisableOptionControls();
        importOptions = GetImportOptions();
        ImportOptionsToRegistry();
      }
    }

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
      var ofd = new System.Windows.Forms.OpenFileDialog() {
        DefaultExt = Localizer.GetString("OFDDefaultLayerMaskExtension"),
        Title = Localizer.GetString("OFDLoadLayerMask"),
        Filter = Localizer.GetString("OFDLayerMaskFilter"),
        FilterIndex = 0,
        InitialDirectory = Path.GetDirectoryName(lblLayerLabelMaskFile.Tag!.ToString())
      };
      var dialogResult = ofd.ShowDialog();
      if (dialogResult == DialogResult.OK) {
        lblLayerLabelMaskFile.Tag = ofd.FileName;
        lblLayerLabelMaskFile.Text = PathShortener(ofd.FileName, lblLayerLabelMaskFile.Width, lblLayerLabelMaskFile.Font, TextFormatFlags.PathEllipsis);
      }
      // Options are re-read even when the dialog is cancelled.
      importOptions = GetImportOptions();
      importOptions.LayerMatcher.FillListView(this.lvLayerMasks);
      Gio.OptionsImport = importOptions;
    }

    private void btnSetPointFileFolder_Click(object sender, EventArgs e) {
      var fbd = new FolderBrowserDialog() {
        ShowNewFolderButton = true,
        Description = Localizer.GetString("FBTitleDefaultPointFileFolder")
      };
      var dialogResult = fbd.ShowDialog();
      if (dialogResult == DialogResult.OK) {
        lblPointFilesFolder.Tag = fbd.SelectedPath;
        lblPointFilesFolder.Text = PathShortener(fbd.SelectedPath, lblPointFilesFolder.Width, lblPointFilesFolder.Font, TextFormatFlags.PathEllipsis);
      }
      importOptions = GetImportOptions();
      Gio.OptionsImport = importOptions;
    }

    private void btnLayersEdit_Click(object sender, EventArgs e) {
      try {
        // The configuration file opens in its associated program, and this waits for that program
        // to close. The UI is blocked until then, and the layer list is reloaded afterwards.
        var exeFile = new Process() { StartInfo = { FileName = importOptions.LayerMatcher.ConfigurationFile, UseShellExecute = true } };
        exeFile.Start();
        exeFile.WaitForExit();
        importOptions = GetImportOptions();
        importOptions.LayerMatcher.FillListView(this.lvLayerMasks);
        Gio.OptionsImport = importOptions;
      } catch {
      }
    }

    private void tcMain_SelectedIndexChanged(object sender, EventArgs e) {
      // While allowFormClosing is false, the tabs are held on the first page. Setting the same
      // index again does not raise this event again.
      if (allowFormClosing) {
        // Returning to the first tab rescans the opened file if options changed on another tab.
        if (this.tcMain.SelectedIndex == 0) {
          var fileName = importOptions.FileName;
          if (!string.IsNullOrEmpty(fileName)) {
            var options = GetImportOptions();
            options.FileName = fileName;
            if (importOptions.RequiresScan(options)) {
              importOptions = options;
              importOptions.Assign(reader);
              Gio.OptionsImport = importOptions;
              StartFileScan();
            }
          }
        }
      } else {
        this.tcMain.SelectedIndex = 0;
      }
    }

    private void miDebugDumpElement_Click(object sender, EventArgs e) {
      if (this.lvElements.SelectedItems.Count == 0) { return; }
      if (this.lvElements.SelectedItems[0].Tag is GenioElement g) {
        new GenioDebugForm(g, reader.Data).ShowDialog();
      }
    }

    private void miDebugDumpModel_Click(object sender, EventArgs e) {
      if (this.lvModels.SelectedItems.Count == 0) { return; }
      if (this.lvModels.SelectedItems[0].Tag is GenioModel g) {
        new GenioDebugForm(g, reader.Data).ShowDialog();
      }
    }

    private void GenioImportForm_Load(object sender, EventArgs e) {

    }

  }

}
