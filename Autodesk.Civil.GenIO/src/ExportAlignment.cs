/*
 * Describes one alignment chosen for export: an ExportElement that reports the C3DAlignment type
 * and also carries an owning site, a string label, a model name and two station intervals, plus a
 * flag for overriding them.
 */
namespace Autodesk.Civil.GenIO
{
    public class ExportAlignment : ExportElement
    {
        string stringlabel;
        string modelname;
        ExportSite site;
        bool useStationIntervalOverrides = false; // default to no overrides
        /// <summary>
        /// Both intervals start at 10 and are plain stored values. Nothing here checks that they
        /// are positive or ties them to UseStationIntervalOverrides.
        /// </summary>
        double stationInterval = 10;
        double stationIntervalSpirals = 10;

        public ExportSite Site { get => site; set => site = value; }
        public string StringLabel { get => stringlabel; set => stringlabel = value; }
        public string ModelName { get => modelname; set => modelname = value; }
        public bool UseStationIntervalOverrides { get => useStationIntervalOverrides; set => useStationIntervalOverrides = value; }
        public double StationInterval { get => stationInterval; set => stationInterval = value; }
        public double StationIntervalSpirals { get => stationIntervalSpirals; set => stationIntervalSpirals = value; }

        public override ExportElementType ElementType
        {
            get
            {
                return ExportElementType.C3DAlignment;
            }
        }

        public ExportAlignment()
        {
        }
        public ExportAlignment(string name, string handle, string description, string layerName)
            : base(name, handle, description, layerName)
        {
        }

    }



}
