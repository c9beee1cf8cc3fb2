// The condition tracker's tick handler, which its constructor subscribes and no file of the
// first commit declares.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace HelperUtility
{
    public partial class Condition_Tracker
    {
        /// <summary>
        /// Each tick of a scrip of the chosen group is tested, once validation is ticked, against
        /// the ticked formulas: all of them under "And", any of them under "Or", after the
        /// window's range, quantity and value filters. A match adds a row to the grid and pops
        /// the notifier with the scrip.
        /// </summary>
        private void amb_BMDataOut(IBcastCompleteRec rec)
        {
            try
            {
                if (!chkValidate.Checked || P1.Count == 0 || rec.ExchChar != exch)
                    return;
                int exchPos = IntellectExtensions.GetExchPosOnCode(rec.ExchChar, rec.ScripCode);
                if (exchPos < 0)
                    return;
                int scripPos = laq[exchPos].LocateScripByCode(rec.ScripCode);
                if (scripPos < 0 || !P1.Contains(scripPos))
                    return;
                // The formulas read the scrip's fields at cp and er.
                kiP = rec;
                cp = exchPos;
                er = scripPos;
                ScripData_Record scrip = laq[cp].ScripData[er];
                // The ticked options hold back a scrip whose previous close, spot (traded) rate or
                // change lies outside the From..To range, the quantity and value boxes a trade
                // smaller than theirs (rate x quantity for the value; a box with no number sets
                // no limit).
                if (OutOfRange(chkPclose, scrip.PrevDayClose) || OutOfRange(chkSpotRate, scrip.LastTickRate) || OutOfRange(chkChange, scrip.PercentChange)
                    || Below(AdvEditQty, scrip.LastTickQty) || Below(AdvEditValue, (double)scrip.LastTickRate * scrip.LastTickQty))
                    return;
                List<string> formulas = new List<string>();
                if (chkConditions.Checked) formulas.Add(txtCondition.Text);
                if (chkExpr1.Checked) formulas.Add(txtExpr1.Text);
                if (chkExpr2.Checked) formulas.Add(txtExpr2.Text);
                if (formulas.Count == 0)
                    return;
                bool all = !RadioButtonOr.Checked;
                bool matched = all;
                foreach (string formula in formulas)
                {
                    List<RpnParser.RpnElement> compiled = RpnParser.Parser.ParseExpression(new RpnParser.MathParser(), formula);
                    bool result = compiled != null && Evaluate(compiled).NumValue != 0;
                    matched = all ? matched && result : matched || result;
                }
                if (!matched)
                    return;
                string name = new string(scrip.Desc, 0, scrip.DescLength);
                BeginInvoke((MethodInvoker)delegate
                {
                    ASGTickQuery.Rows.Insert(0, scrip.Exch.ToString(), scrip.Code, IntellectExtensions.ToDateTime(rec.Time).ToString(), name,
                        scrip.LastTickRate, scrip.PercentChange, scrip.LastTickQty, scrip.PrevDayClose, scrip.Today.High, scrip.Today.Low);
                    sIDVal = name + " " + scrip.LastTickRate;
                    poping();
                });
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex);
            }
        }

        private bool OutOfRange(CheckBox option, float value)
        {
            float from, to;
            return option.Checked && float.TryParse(txtPCloseFrom.Text, out from) && float.TryParse(txtPCloseTo.Text, out to) && (value < from || value > to);
        }

        private static bool Below(TextBox limit, double value)
        {
            double least;
            return double.TryParse(limit.Text, out least) && value < least;
        }
    }
}
