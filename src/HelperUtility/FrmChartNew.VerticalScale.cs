/*
 * Widens a chart's vertical range to fit the values currently in view. Type 0 stretches the shared
 * yMin/yMax bounds, while any other type stretches that subgraph's own bounds. Bounds only ever
 * grow here, so anything that narrows them lies outside this method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    partial class FrmChartNew : DockContent
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateVerticalScale(float[] c, int type)
        {
            try
            {
                float topValue = 0;
                float bottomValue = 0;
                // Keeps the visible window [FirstVisibleRecord, LastVisibleRecord) and drops zeros
                // and anything outside -100..100. For example, window values {0, 5, -3, 150} leave
                // {5, -3}, giving a bottom of -3 and a top of 5.
                IEnumerable<float> values = c.Skip(FirstVisibleRecord).Take(LastVisibleRecord - FirstVisibleRecord).AsEnumerable().Where(r => r != 0 && r >= -100 && r <= 100);

                if (values.Count() > 0)
                {
                    bottomValue = values.Min();
                    topValue = values.Max();

                    if (type == 0)
                    {
                        if (bottomValue < yMin)
                        {
                            yMin = bottomValue;
                        }
                        if (topValue > yMax)
                        {
                            yMax = topValue;
                        }
                    }
                    else
                    {
                        // A bound of exactly 0 counts as unset, so the first value seen replaces
                        // it even when it is not lower.
                        if (bottomValue < subgraph[type].VerticalScaleBottom || subgraph[type].VerticalScaleBottom == 0)
                        {
                            subgraph[type].VerticalScaleBottom = bottomValue;
                        }

                        if (topValue > subgraph[type].VerticalScaleTop || subgraph[type].VerticalScaleTop == 0)
                        {
                            subgraph[type].VerticalScaleTop = topValue;
                        }
                    }

                }
            }
            catch (Exception ex1)
            {
                // On failure the error is logged and the bounds keep whatever was already
                // assigned.
                ex1.Log();
            }
        }
    }
}
