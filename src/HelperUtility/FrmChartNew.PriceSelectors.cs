/*
 * Holds small float tests and ChartRecord field readers, two chart-style enums, and two plain data
 * holders for lines drawn on a chart. The tests and readers in PriceSelectors keep no state and
 * depend on nothing beyond their argument, except that two of them also read a resource string.
 * GraphLine records a drawn tool's points and identifiers. MoveInfo pairs one GraphLine with point
 * values kept alongside it, so no call order is required anywhere.
 */
using System.Data;
using System.Drawing;
using System.Management;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Net.WebSockets;
using System.Net;
using System.Resources;
using System.Web;
using System.Data.OracleClient;
using System.ServiceModel;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using HelperUtility;
using System.Net.Sockets;
using DevExpress.XtraEditors;
using System.Windows.Media.TextFormatting;
using System.Web.UI.WebControls;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        private sealed partial class PriceSelectors
        {
            internal bool IsPositive(float value)
            {
                return value > 0f;
            }

            /// <summary>
            /// Plain inequality lets NaN through: NaN != 0f is true, so NaN counts as nonzero here,
            /// unlike in IsValidNonZero.
            /// </summary>
            internal bool IsNonZero(float value)
            {
                return value != 0f;
            }

            internal float SelectClose2(ChartRecord r)
            {
                return r.Close;
            }

            internal bool IsNonZeroChecked(float r)
            {
                // The float's default string form is compared to a resource string, and a match
                // yields false whatever the number is. Otherwise the float is widened to double
                // for the zero test, which gives the same answer as comparing with 0f.
                if (r.ToString() != StringResources.Strings.GetString(79524))
                {
                    return r != 0d;
                }
                return false;
            }

            internal bool IsNonZeroVerified(float r)
            {
                if (r.ToString() != StringResources.Strings.GetString(79524))
                {
                    return r != 0d;
                }
                return false;
            }

            internal bool IsNotZero(float value)
            {
                return value != 0f;
            }

            internal bool IsNonZeroLevel(float value)
            {
                return value != 0f;
            }

            internal bool IsNonZeroPrice(float value)
            {
                return value != 0f;
            }

            internal bool IsNonZeroVolume(float value)
            {
                return value != 0f;
            }

            internal bool IsPositiveValue(float value)
            {
                return value > 0f;
            }

            internal float SelectHigh2(ChartRecord r)
            {
                return r.High;
            }

            internal float SelectLow2(ChartRecord r)
            {
                return r.Low;
            }

            internal float SelectHighRange(ChartRecord r)
            {
                return r.High;
            }

            internal float SelectLowRange(ChartRecord r)
            {
                return r.Low;
            }

            internal float SelectHighMax(ChartRecord r)
            {
                return r.High;
            }

            internal float SelectLowMax(ChartRecord r)
            {
                return r.Low;
            }

            internal float SelectHighValue2(ChartRecord d)
            {
                return d.High;
            }

            internal float SelectLowValue2(ChartRecord d)
            {
                return d.Low;
            }

            internal bool IsValidNonZero(float r)
            {
                // NaN is rejected before the zero test because NaN != 0 would otherwise return
                // true. Examples: NaN gives false, 0 gives false, and 2.5 gives true.
                if (!float.IsNaN(r))
                {
                    return r != 0d;
                }
                return false;
            }

            internal bool IsNonZeroAmount(float value)
            {
                return value != 0f;
            }

            internal bool IsNotUnitOrZero(float value)
            {
                // Exactly 1, -1 and 0 give false. Values such as 0.5, -3 or NaN give true.
                if (value != 1f && value != -1f)
                {
                    return value != 0f;
                }
                return false;
            }

            internal bool IsNonZeroChange(float value)
            {
                return value != 0f;
            }
        }

        /// <summary>
        /// BarChart is set to 1, so the later members run from OHLC = 2 up to PointChart = 6, and
        /// no member maps to 0.
        /// </summary>
        public enum chartTypes
        {
            BarChart = 1,
            OHLC,
            CandleStick,
            LineChart,
            Kagi,
            PointChart
        }
        /// <summary>
        /// No values are given, so LineChart is 0 and BarChart is 1.
        /// </summary>
        public enum volumeTypes
        {
            LineChart,
            BarChart
        }
        delegate void FocusCallback();
    }

    internal class GraphLine
    {
        public PointF TrendPoint;
        public PointF StartPoint;
        public PointF EndPoint;
        public int ToolNum;
        public byte Toolid;
        public EnumRemarks Remarks;
        // set array location for easy access to removal of particular tool
        public int ToolArrLocation;
        public GraphLine(float x1, float y1, float x2, float y2, int ToolNumber, byte ToolId,int ToolArrayLocation, EnumRemarks Remarks = EnumRemarks.Others)
        {
            // TrendPoint and StartPoint both start at (x1, y1). Since PointF is a struct, each
            // holds its own copy, and changing one later leaves the other as it was.
            TrendPoint = new PointF(x1, y1);
            StartPoint = new PointF(x1, y1);
            EndPoint = new PointF(x2, y2);
            ToolNum = ToolNumber;
            this.Toolid = ToolId;
            // Remarks falls back to EnumRemarks.Others when the caller leaves the argument out.
            this.Remarks = Remarks;
            this.ToolArrLocation = ToolArrayLocation;
        }

    }
    internal class MoveInfo
    {
        /// <summary>
        /// Line is a reference to a shared GraphLine, but the three point fields are value copies,
        /// so they keep whatever was stored even if the line's own points change later.
        /// </summary>
        public GraphLine Line;
        public PointF StartLinePoint;
        public PointF EndLinePoint;
        /// <summary>
        /// Unlike the float PointF fields above, this is an integer Point.
        /// </summary>
        public Point StartMoveMousePoint;
    }
}
