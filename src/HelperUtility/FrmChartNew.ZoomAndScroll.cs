/*
 * Moves the chart's visible window of bars, from FirstVisibleRecord to LastVisibleRecord within
 * 0..DataBarCnt, in response to toolbar buttons and press-and-hold scrolling, and copies notes
 * between charts. One click handler dispatches on the button's Tag. Holding the back or forward
 * button sets ContinuousClickBtn and enables RefreshTimer, whose tick moves the window one step
 * per tick until the button is released. Each window change is followed by BasicsMinMax and
 * ClearPanel, so the value range and the drawing follow the new bars. CopyNote must run before
 * PasteNote, which rebinds the stored note to the current chart and appends it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Dispatches on the sender's Tag and acts only on a left mouse click. An argument that is
        /// neither EventArgs.Empty nor a MouseEventArgs throws on the cast, and the empty catch
        /// swallows it along with any failure inside the cases.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            try
            {
                if (e != EventArgs.Empty)
                {
                    if (((MouseEventArgs)e).Button == MouseButtons.Left)
                    {
                        string tag = ((Button)sender).Tag.ToString();
                        switch (tag)
                        {
                            case "LeftShiftBtn":
                                // Steps back by 5% of the visible span, rounded up, until the
                                // window starts at bar 0. Example: First 100 and Last 200 give a
                                // step of 5, so the window becomes 95..195, then 90..190. When a
                                // step would reach or pass 0, only First is set to 0 and Last
                                // stays, so the window widens instead of shifting.
                                while (FirstVisibleRecord != 0)
                                {
                                    int num2 = (int)Math.Ceiling((double)((float)(
                                  LastVisibleRecord - FirstVisibleRecord) * 5.0F / 100f));
                                    if (FirstVisibleRecord - num2 > 0)
                                    {
                                        FirstVisibleRecord -= num2;
                                        LastVisibleRecord -= num2;
                                    }
                                    else
                                    {
                                        FirstVisibleRecord = 0;
                                    }
                                    BasicsMinMax();
                                }
                                break;
                            case "LeftResetBtn":
                                // Each reset is followed by BasicsMinMax so the min and max are
                                // recomputed for the new window.
                                DecreaseBars();
                                BasicsMinMax();
                                break;
                            case "RightResetBtn":
                                ScrollViewBack();
                                BasicsMinMax();
                                break;
                            case "ZoomOut":
                                // Mirrors the back loop and steps forward until Last equals
                                // DataBarCnt. A step that would reach or pass the end sets only
                                // Last, so the window widens rather than shifts.
                                while (LastVisibleRecord != DataBarCnt)
                                {
                                    int num3 = (int)Math.Ceiling((double)((float)(
                                  LastVisibleRecord - FirstVisibleRecord) * 5.0F / 100f));
                                    if (LastVisibleRecord + num3 < DataBarCnt)
                                    {
                                        FirstVisibleRecord += num3;
                                        LastVisibleRecord += num3;
                                    }
                                    else
                                    {
                                        LastVisibleRecord = DataBarCnt;
                                    }
                                    BasicsMinMax();
                                }
                                break;
                            case "FullResetBtn":
                                // Shows every bar, and OldBarCount records the new span, which
                                // equals DataBarCnt.
                                FirstVisibleRecord = 0;
                                LastVisibleRecord = DataBarCnt;
                                OldBarCount = LastVisibleRecord - FirstVisibleRecord;
                                IsHoverActive = true;
                                PyMax = 0F;
                                PyMin = 0F;
                                break;
                            case "ResetImgBtn":
                                // Runs a single timer step using whatever ContinuousClickBtn
                                // currently holds. With no button held, that step returns without
                                // changing anything.
                                OnRepeatTimerTick(sender, e);
                                break;
                        }
                        // Runs after every tag, including unmatched ones. Clearing ActiveControl
                        // takes focus off the clicked button.
                        ClearPanel();
                        ActiveControl = null;
                    }
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBackButtonMouseDown(object sender, MouseEventArgs e)
        {
            // OnRepeatTimerTick reads this value on each tick to pick the direction.
            ContinuousClickBtn = "LeftShiftBtn";
            RefreshTimer.Enabled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBackButtonMouseUp(object sender, MouseEventArgs e)
        {
            // Ticks that arrive with an empty value return at once, so the repeat stops even
            // before the timer halts.
            ContinuousClickBtn = "";
            RefreshTimer.Enabled = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnForwardButtonMouseDown(object sender, MouseEventArgs e)
        {
            ContinuousClickBtn = "RightShiftBtn";
            RefreshTimer.Enabled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnForwardButtonMouseUp(object sender, MouseEventArgs e)
        {
            ContinuousClickBtn = "";
            RefreshTimer.Enabled = false;
        }

        /// <summary>
        /// Makes one 5% step per tick in the held direction, with the same arithmetic as one pass
        /// of the click loops. Example: a span of 50 gives 2.5, which rounds up to 3. Back stops at
        /// FirstVisibleRecord 0, and forward clamps LastVisibleRecord to DataBarCnt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRepeatTimerTick(object sender, EventArgs e)
        {
            string continuousClickBtn = ContinuousClickBtn;
            if (!(continuousClickBtn == "RightShiftBtn"))
            {
                if (!(continuousClickBtn == "LeftShiftBtn"))
                {
                    return;
                }
                if (FirstVisibleRecord == 0)
                {
                    return;
                }
                int num = (int)Math.Ceiling((double)((float)(LastVisibleRecord - FirstVisibleRecord) * 5.0F / 100f));
                if (FirstVisibleRecord - num > 0)
                {
                    FirstVisibleRecord -= num;
                    LastVisibleRecord -= num;
                }
                else
                {
                    FirstVisibleRecord = 0;
                }
                BasicsMinMax();
                ClearPanel();
                return;
            }
            int num2 = (int)Math.Ceiling((double)((float)(LastVisibleRecord - FirstVisibleRecord) * 5.0F / 100f));
            if (LastVisibleRecord + num2 < DataBarCnt)
            {
                FirstVisibleRecord += num2;
                LastVisibleRecord += num2;
            }
            else
            {
                LastVisibleRecord = DataBarCnt;
            }
            BasicsMinMax();
            ClearPanel();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopyNote(object sender, EventArgs e)
        {
            // selectedNoteIndex must be a valid index into NotesListing, or the indexer throws.
            Copiednote = NotesListing[selectedNoteIndex];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PasteNote(object sender, EventArgs e)
        {
            // Rebinds the copied note to this chart with a new id and the current period, exchange
            // and scrip, so a note copied from another chart lands here.
            NotesText copiednote = Copiednote;
            copiednote.NoteId = NotesId;
            copiednote.ChartPeriod = FChartPeriod;
            copiednote.Exch = FExch;
            copiednote.ExchPos = FExchPos;
            copiednote.ScripCode = FCode;
            copiednote.ScripPos = FScripPos;
            // The name comes from the scrip's char array. TrimEnd with an empty array removes
            // trailing whitespace, and the result is padded to 12 characters.
            copiednote.ScripName = new string(exchangeData[copiednote.ExchPos].ScripData[copiednote.ScripPos].Name).TrimEnd(new char[0]).PadRight(12);
            // Advancing NotesId after each use gives the next pasted note a different id.
            NotesId++;
            NotesListing.Add(copiednote);
        }

    }
}
