/*
 * Shows five debug switches read and written through Gio as checkboxes. The Load handler copies
 * each current value into its checkbox, and the FormClosing handler writes every checkbox back to
 * the same Gio property.
 */
using System;
using System.Windows.Forms;

namespace Autodesk.Civil.GenIO
{
    public partial class GenioDebugOptionsForm : Form
    {
        #region Constructors

        public GenioDebugOptionsForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        private void GenioDebugOptionsForm_Load(object sender, EventArgs e)
        {
            cbDebug.Checked = Gio.DebugMode;
            cbKeepDataInMemory.Checked = Gio.KeepDataInMemory;
            cbBuildGeometry.Checked = Gio.BuildGeometry;
            cbSkipNullTriangles.Checked = Gio.SkipNullTriangles;
            cbSkipAdjoiningTriangleData.Checked = Gio.SkipAdjoiningTriangleData;
        }
        
        /// <summary>
        /// Runs on every close, whatever triggers it, so closing the window by any means commits
        /// the current checkbox states; no path here discards the user's edits.
        /// </summary>
        private void GenioDebugOptionsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Gio.DebugMode = cbDebug.Checked;
            Gio.KeepDataInMemory = cbKeepDataInMemory.Checked;
            Gio.BuildGeometry = cbBuildGeometry.Checked;
            Gio.SkipNullTriangles = cbSkipNullTriangles.Checked;
            Gio.SkipAdjoiningTriangleData = cbSkipAdjoiningTriangleData.Checked;
        }

        #endregion
    }
}
