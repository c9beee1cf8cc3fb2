/*
 * Computes chart study series (differences, stochastics, relative strength, Bollinger bands,
 * true-range averages and moving averages) for FrmChartNew, and draws one series as colored
 * vertical bars. Most calculators write into StudyArrRec[studyIndex].StudyArr2[column].Data and
 * then read their helpers' results back from that same slot. Composite methods therefore copy each
 * intermediate result into a local array before the next helper overwrites the column. The
 * calculation limit is usually FNextRHSBarTick + 1, sometimes capped by LastVisibleRecord. Many
 * methods return early, leaving the column as it was, when FNextRHSBarTick is below the study
 * period.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Collections.Generic;

namespace HelperUtility
{
	internal partial class FrmChartNew : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		/// <summary>
		/// Draws a vertical line for each visible nonzero value, using upColor when the value rose
		/// from the previous bar and downColor when it fell. An unchanged value repeats the last
		/// color drawn. For example, values 3, 5, 4, 4 draw the 5 up, the first 4 down and the
		/// second 4 down again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawColoredBars(float[] values, int subgraphIndex, Graphics graphics, Color upColor, Color downColor, int lineWidth)
		{
			Pen upPen = new Pen(upColor, lineWidth);
			Pen downPen = new Pen(downColor, lineWidth);
			// Holds the direction of the last bar drawn, compared against resource string 79534.
			// It starts as that string, so a flat bar before any rise or fall is drawn with
			// downPen.
			string text = StringResources.Strings.GetString(79534);
			List<float> list = values.ToList<float>();
			// The index of the first non-NaN value, or -1 when every value is NaN.
			int firstIndex = list.FindIndex((float value) => !float.IsNaN(value));
			// Starting one past FirstVisibleRecord keeps values[i - 1] in range for the comparison
			// with the previous bar. LastVisibleRecord itself is excluded.
			for (int i = this.FirstVisibleRecord + 1; i < this.LastVisibleRecord; i++)
			{
				// NaN and zero entries draw nothing and leave the remembered direction unchanged.
				if (!float.IsNaN(values[i]) && values[i] != 0f)
				{
					// Bars past FNextRHSBarTick end the loop entirely rather than just being
					// skipped.
					if (i > this.FNextRHSBarTick)
					{
						break;
					}
					// Despite its name, this holds the bar's x pixel position, used as both x
					// coordinates of the vertical line.
					int top = this.GetBarXPosition(i);
					int zeroY = this.ValueToPixelY(0f, subgraphIndex);
					int valueY = this.ValueToPixelY(values[i], subgraphIndex);
					if (firstIndex == -1)
					{
						// Values of exactly 1 or -1 draw from the vertical middle of the plot area
						// to its top or bottom edge, not from the zero line.
						if (values[i] == 1.0)
						{
							graphics.DrawLine(upPen, top, (this.subgraph[subgraphIndex].PlotArea.Top + this.subgraph[subgraphIndex].PlotArea.Bottom) / 2, top, this.subgraph[subgraphIndex].PlotArea.Top);
							text = StringResources.Strings.GetString(79546);
						}
						else if (values[i] == -1.0)
						{
							graphics.DrawLine(downPen, top, (this.subgraph[subgraphIndex].PlotArea.Top + this.subgraph[subgraphIndex].PlotArea.Bottom) / 2, top, this.subgraph[subgraphIndex].PlotArea.Bottom);
							text = StringResources.Strings.GetString(79534);
						}
						else
						{
							graphics.DrawLine(downPen, top, zeroY, top, valueY);
						}
					}
					else if (values[i] > values[i - 1])
					{
						graphics.DrawLine(upPen, top, zeroY, top, valueY);
						text = StringResources.Strings.GetString(79546);
					}
					else if (values[i] < values[i - 1])
					{
						graphics.DrawLine(downPen, top, zeroY, top, valueY);
						text = StringResources.Strings.GetString(79534);
					}
					else if (text == StringResources.Strings.GetString(79534))
					{
						graphics.DrawLine(downPen, top, zeroY, top, valueY);
					}
					else
					{
						graphics.DrawLine(upPen, top, zeroY, top, valueY);
					}
				}
			}
		}

		/// <summary>
		/// Fills the output column with the change over period bars, source[i] - source[i -
		/// period]. When mode is '%', the change is taken relative to the earlier value. Every
		/// entry is rounded to the exchange's Decmal places. For example, with period 2 and source
		/// 10, 11, 12, entry 2 is 2, or 20 in '%' mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculateDifference(int studyIndex, int outputColumn, float[] source, int period, char mode)
		{
			// Returning before the allocation leaves any earlier data in the column untouched.
			if (this.FNextRHSBarTick < period)
			{
				return;
			}
			this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data = new float[this.DataArray.Length];
			int count = Math.Min(this.FNextRHSBarTick + 1, this.LastVisibleRecord);
			for (int i = 0; i < count; i++)
			{
				// The first period entries have no earlier value to compare with, so they are
				// zero.
				if (i < period)
				{
					this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = 0f;
				}
				else
				{
					this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = source[i] - source[i - period];
					if (mode == '%')
					{
						// Float division means a zero earlier value yields an infinite or NaN
						// entry, and rounding leaves it as it is.
						this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] / source[i - period] * 100f;
					}
					this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = (float)Math.Round((double)this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i], this.exchangeData[this.FExchPos].Decmal);
				}
			}
		}

		/// <summary>
		/// Builds a %K-style line from bar KPeriod - 1 onward. For each bar it finds the highest
		/// high and lowest low of the last KPeriod bars and stores close minus lowest and highest
		/// minus lowest. Both series are smoothed by KSlow through CalculateSMA into outputColumn
		/// and outputColumn + 1, then divided. For example, window highs 12, 11, 13, lows 9, 8, 10
		/// and close 11 give 3 / 5 = 60 before smoothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculateStochastic(int studyIndex, int outputColumn)
		{
			float highest = 0f;
			float lowest = 0f;
			float[] closeFromLow = null;
			float[] highLowRange = null;
			// Both KPeriod and DPeriod must fit within FNextRHSBarTick, or nothing is computed.
			if (this.FNextRHSBarTick < this.Studies[studyIndex].Stoch.KPeriod || this.FNextRHSBarTick < this.Studies[studyIndex].Stoch.DPeriod)
			{
				return;
			}
			closeFromLow = new float[this.DataArray.Length];
			highLowRange = new float[this.DataArray.Length];
			int count = this.FNextRHSBarTick + 1;
			for (int i = this.Studies[studyIndex].Stoch.KPeriod - 1; i < count; i++)
			{
				highest = this.DataArray[i].High;
				lowest = this.DataArray[i].Low;
				for (int j = 0; j < this.Studies[studyIndex].Stoch.KPeriod; j++)
				{
					if (highest < this.DataArray[i - j].High)
					{
						highest = this.DataArray[i - j].High;
					}
					// A lowest of 0 counts as unset, so a genuine low of zero is replaced by the
					// next bar's low in the window.
					if (lowest > this.DataArray[i - j].Low || lowest == 0.0)
					{
						lowest = this.DataArray[i - j].Low;
					}
				}
				closeFromLow[i] = this.DataArray[i].Close - lowest;
				highLowRange[i] = highest - lowest;
			}
			this.CalculateSMA(studyIndex, outputColumn, this.Studies[studyIndex].Stoch.KSlow, 0, closeFromLow);
			// The smoothed range stays in outputColumn + 1 after the method returns, so that
			// column is also overwritten.
			this.CalculateSMA(studyIndex, outputColumn + 1, this.Studies[studyIndex].Stoch.KSlow, 0, highLowRange);
			for (int k = 0; k < count; k++)
			{
				// A 0 / 0 gives NaN, which the next step turns into 0. A positive value over a
				// zero range gives infinity, which is kept.
				this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[k] = 100f * (this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[k] / this.StudyArrRec[studyIndex].StudyArr2[outputColumn + 1].Data[k]);
				if (float.IsNaN(this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[k]))
				{
					this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[k] = 0f;
				}
			}
		}

		/// <summary>
		/// Same stochastic ratio as CalculateStochastic, but it takes explicit close, high and low
		/// arrays and uses a single output column. The smoothed numerator and denominator are each
		/// copied out before the column is reused.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculateStochasticSlow(int studyIndex, int outputColumn, float[] close, float[] high, float[] low)
		{
			int index = this.Studies[studyIndex].Stoch.KPeriod - 1;
			float[] closeFromLow = new float[close.Length];
			float[] highLowRange = new float[close.Length];
			float[] smoothedCloseFromLow = new float[close.Length];
			float[] smoothedRange = new float[close.Length];
			// The column is allocated before the length check, so short data leaves an all-zero
			// column instead of old data.
			this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data = new float[close.Length];
			if (this.FNextRHSBarTick < this.Studies[studyIndex].Stoch.KPeriod || this.FNextRHSBarTick < this.Studies[studyIndex].Stoch.DPeriod)
			{
				return;
			}
			int count = this.FNextRHSBarTick + 1;
			for (int i = 0; i < this.Studies[studyIndex].Stoch.KPeriod; i++)
			{
				this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = 100f;
			}
			// The window scan runs to the end of the arrays, not just to FNextRHSBarTick.
			while (index < high.Length)
			{
				float highest = 0f;
				float lowest = 0f;
				// The window covers bars index - KPeriod + 1 through index, i.e. KPeriod bars
				// ending at the current one.
				for (int j = index - this.Studies[studyIndex].Stoch.KPeriod + 1; j <= index; j++)
				{
					if (high[j] > highest)
					{
						highest = high[j];
					}
					if (low[j] < lowest || lowest == 0f)
					{
						lowest = low[j];
					}
				}
				closeFromLow[index] = close[index] - lowest;
				highLowRange[index] = highest - lowest;
				index++;
			}
			this.CalculateSMA(studyIndex, outputColumn, this.Studies[studyIndex].Stoch.KSlow, 0, closeFromLow);
			// This copies the smoothed output column after the smoothing call, so
			// smoothedCloseFromLow holds the smoothed close-minus-low values.
			Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data, smoothedCloseFromLow, smoothedCloseFromLow.Length);
			// This reuses the same output column, so the copy on the line above must happen first
			// or the numerator is lost.
			this.CalculateSMA(studyIndex, outputColumn, this.Studies[studyIndex].Stoch.KSlow, 0, highLowRange);
			Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data, smoothedRange, smoothedRange.Length);
			for (int k = 0; k < count; k++)
			{
				// A non-positive smoothed range gives 0 instead of dividing.
				if (smoothedRange[k] > 0f)
				{
					this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[k] = 100f * (smoothedCloseFromLow[k] / smoothedRange[k]);
				}
				else
				{
					this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[k] = 0f;
				}
			}
		}

		/// <summary>
		/// Computes 100 * avgGain / (avgGain + avgLoss), which equals 100 - 100 / (1 + gain/loss).
		/// For example, average gain 2 and loss 1 give 66.67. Each average is computed into
		/// outputColumn and copied out before the next call reuses it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculateRelativeStrength(int studyIndex, int outputColumn, float[] source, int period, int count)
		{
			if (this.FNextRHSBarTick < period)
			{
				return;
			}
			this.CalculateAverageGain(studyIndex, outputColumn, source, period, count);
			float[] gains = new float[this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data.Length];
			Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data, gains, gains.Length);
			this.CalculateAverageLoss(studyIndex, outputColumn, source, period, count);
			float[] losses = new float[this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data.Length];
			Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data, losses, losses.Length);
			for (int i = 0; i < count; i++)
			{
				// Warm-up entries of the loss series are NaN, so total is NaN there. NaN != 0 is
				// true, so those outputs come out NaN, not 0.
				float total = gains[i] + losses[i];
				if (total != 0f)
				{
					this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = 100f * gains[i] / total;
				}
				else
				{
					this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = 0f;
				}
			}
		}

		/// <summary>
		/// Wilder-style smoothed average of losses, where a loss is previous minus current when
		/// positive. The seed at index period - 1 is the sum of losses 1 to period - 1 divided by
		/// period. After that, avg[i] = (avg[i-1] * (period - 1) + loss[i]) / period. For period 3
		/// with losses 0, 2, 1, 4, the seed is 3 / 3 = 1, then (1 * 2 + 4) / 3 = 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculateAverageLoss(int studyIndex, int outputColumn, float[] source, int period, int count)
		{
			// Clamping to 1 keeps the seed index period - 1 at zero or more and avoids dividing by
			// zero.
			if (period < 1)
			{
				period = 1;
			}
			float[] losses = new float[this.DataArray.Length];
			this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data = new float[this.DataArray.Length];
			for (int i = 1; i < count; i++)
			{
				float change = source[i - 1] - source[i];
				if (change > 0f)
				{
					losses[i] = change;
				}
			}
			float sum = 0f;
			for (int i = 1; i < period; i++)
			{
				sum += losses[i];
			}
			// Positions before the seed are NaN here, while the gain version uses 0. This
			// difference shapes the ratio in CalculateRelativeStrength.
			for (int i = 0; i < period; i++)
			{
				this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = float.NaN;
			}
			this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[period - 1] = sum / (float)period;
			int weight = period - 1;
			for (int i = period; i < count; i++)
			{
				this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = (this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i - 1] * (float)weight + losses[i]) / (float)period;
			}
		}

		/// <summary>
		/// Same gain/(gain + loss) ratio as CalculateRelativeStrength, but the period comes from
		/// the study's ROC.ROCPeriod and the limit is capped by LastVisibleRecord. Its helpers fill
		/// warm-up entries with 0, so early outputs are 0 rather than NaN.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculateRelativeStrengthIndex(int studyIndex, int outputColumn, float[] source)
		{
			if (this.FNextRHSBarTick < this.Studies[studyIndex].ROC.ROCPeriod)
			{
				return;
			}
			int count = Math.Min(this.FNextRHSBarTick + 1, this.LastVisibleRecord);
			this.CalculateSmoothedGains(studyIndex, outputColumn, source);
			float[] gains = new float[this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data.Length];
			Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data, gains, gains.Length);
			this.CalculateSmoothedLosses(studyIndex, outputColumn, source);
			float[] losses = new float[this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data.Length];
			Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data, losses, losses.Length);
			for (int i = 0; i < count; i++)
			{
				float total = gains[i] + losses[i];
				if (total != 0f)
				{
					this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = 100f * gains[i] / total;
				}
				else
				{
					this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = 0f;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculateSmoothedLosses(int studyIndex, int outputColumn, float[] source)
		{
			// This writes the clamped value back into the study settings, so later readers of
			// ROCPeriod also see at least 1.
			if (this.Studies[studyIndex].ROC.ROCPeriod < 1)
			{
				this.Studies[studyIndex].ROC.ROCPeriod = 1;
			}
			// Same smoothing as CalculateAverageLoss, but with ROCPeriod, a LastVisibleRecord cap
			// and zero warm-up entries.
			float[] losses = new float[this.DataArray.Length];
			this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data = new float[this.DataArray.Length];
			int count = Math.Min(this.FNextRHSBarTick + 1, this.LastVisibleRecord);
			for (int i = 1; i < count; i++)
			{
				float change = source[i - 1] - source[i];
				if (change > 0f)
				{
					losses[i] = change;
				}
			}
			float sum = 0f;
			for (int i = 1; i < this.Studies[studyIndex].ROC.ROCPeriod; i++)
			{
				sum += losses[i];
			}
			for (int i = 0; i < this.Studies[studyIndex].ROC.ROCPeriod; i++)
			{
				this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = 0f;
			}
			this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[this.Studies[studyIndex].ROC.ROCPeriod - 1] = sum / (float)this.Studies[studyIndex].ROC.ROCPeriod;
			int weight = this.Studies[studyIndex].ROC.ROCPeriod - 1;
			for (int i = this.Studies[studyIndex].ROC.ROCPeriod; i < count; i++)
			{
				this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = (this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i - 1] * (float)weight + losses[i]) / (float)this.Studies[studyIndex].ROC.ROCPeriod;
			}
		}

		/// <summary>
		/// Mirrors CalculateAverageLoss with gain = current minus previous when positive, and zero
		/// warm-up entries. For period 2 with gains 0, 3, 1, the seed at index 1 is 3 / 2 = 1.5,
		/// then (1.5 + 1) / 2 = 1.25.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculateAverageGain(int studyIndex, int outputColumn, float[] source, int period, int count)
		{
			if (period < 1)
			{
				period = 1;
			}
			float[] gains = new float[this.DataArray.Length];
			this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data = new float[this.DataArray.Length];
			for (int i = 1; i < count; i++)
			{
				float change = source[i] - source[i - 1];
				if (change > 0f)
				{
					gains[i] = change;
				}
			}
			float sum = 0f;
			for (int i = 1; i < period; i++)
			{
				sum += gains[i];
			}
			for (int i = 0; i < period; i++)
			{
				this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = 0f;
			}
			this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[period - 1] = sum / (float)period;
			int weight = period - 1;
			for (int i = period; i < count; i++)
			{
				this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = (this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i - 1] * (float)weight + gains[i]) / (float)period;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculateSmoothedGains(int studyIndex, int outputColumn, float[] source)
		{
			// Like CalculateSmoothedLosses, this persists the clamped ROCPeriod into the study
			// settings.
			if (this.Studies[studyIndex].ROC.ROCPeriod < 1)
			{
				this.Studies[studyIndex].ROC.ROCPeriod = 1;
			}
			float[] gains = new float[this.DataArray.Length];
			this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data = new float[this.DataArray.Length];
			int count = Math.Min(this.FNextRHSBarTick + 1, this.LastVisibleRecord);
			for (int i = 1; i < count; i++)
			{
				float change = source[i] - source[i - 1];
				if (change > 0f)
				{
					gains[i] = change;
				}
			}
			float sum = 0f;
			for (int i = 1; i < this.Studies[studyIndex].ROC.ROCPeriod; i++)
			{
				sum += gains[i];
			}
			for (int i = 0; i < this.Studies[studyIndex].ROC.ROCPeriod; i++)
			{
				this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = 0f;
			}
			this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[this.Studies[studyIndex].ROC.ROCPeriod - 1] = sum / (float)this.Studies[studyIndex].ROC.ROCPeriod;
			int weight = this.Studies[studyIndex].ROC.ROCPeriod - 1;
			for (int i = this.Studies[studyIndex].ROC.ROCPeriod; i < count; i++)
			{
				this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = (this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i - 1] * (float)weight + gains[i]) / (float)this.Studies[studyIndex].ROC.ROCPeriod;
			}
		}

		/// <summary>
		/// Computes the moving average of the chosen type and then the standard deviation, copying
		/// each out of outputColumn. It writes the upper band to outputColumn, the average to
		/// outputColumn + 1 and the lower band to outputColumn + 2. With average 50, deviation 2
		/// and StdDev 2, the bands are 54 and 46. An average of 3 gives a lower band of max(0, -1)
		/// = 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculateBollingerBands(int studyIndex, int outputColumn, float[] source)
		{
			float[] average = null;
			this.StudyArrRec[studyIndex].StudyArr2[outputColumn + 2].Data = new float[source.Length];
			int count = this.FNextRHSBarTick + 1;
			this.CalculateMovingAverageByType(studyIndex, outputColumn, this.Studies[studyIndex].BBand.AvgPeriod, this.Studies[studyIndex].BBand.AvgPeriodType, 0, source);
			// A null column means the averaging step produced nothing, so no bands are computed.
			// The lower-band array allocated above stays all zeros.
			if (this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data == null)
			{
				return;
			}
			average = new float[this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data.Length];
			Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data, average, average.Length);
			this.CalculateStandardDeviation(studyIndex, outputColumn, source, this.Studies[studyIndex].BBand.AvgPeriod, (char)this.Studies[studyIndex].BBand.AvgPeriodType);
			float[] deviation = new float[this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data.Length];
			Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data, deviation, deviation.Length);
			// middle refers to the same array as average, not to a copy.
			float[] middle = average;
			this.StudyArrRec[studyIndex].StudyArr2[outputColumn + 1].Data = new float[source.Length];
			// Entries before AvgPeriod - 1 in the middle and lower columns remain zero.
			for (int i = this.Studies[studyIndex].BBand.AvgPeriod - 1; i < count; i++)
			{
				this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = average[i] + this.Studies[studyIndex].BBand.StdDev * deviation[i];
				this.StudyArrRec[studyIndex].StudyArr2[outputColumn + 2].Data[i] = Convert.ToSingle(Math.Max(0.0, (double)(average[i] - this.Studies[studyIndex].BBand.StdDev * deviation[i])));
				this.StudyArrRec[studyIndex].StudyArr2[outputColumn + 1].Data[i] = middle[i];
			}
		}

		/// <summary>
		/// Same as CalculateBollingerBands but without a middle line. The upper band goes to
		/// outputColumn and the lower band, floored at 0, to outputColumn + 1, with the loop capped
		/// by LastVisibleRecord.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculateBollingerLines(int studyIndex, int outputColumn, float[] source)
		{
			float[] average = null;
			int count = Math.Min(this.FNextRHSBarTick + 1, this.LastVisibleRecord);
			this.CalculateMovingAverageByType(studyIndex, outputColumn, this.Studies[studyIndex].BBand.AvgPeriod, this.Studies[studyIndex].BBand.AvgPeriodType, 0, source);
			if (this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data == null)
			{
				return;
			}
			average = new float[this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data.Length];
			Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data, average, average.Length);
			this.CalculateStandardDeviation(studyIndex, outputColumn, source, this.Studies[studyIndex].BBand.AvgPeriod, (char)this.Studies[studyIndex].BBand.AvgPeriodType);
			float[] deviation = new float[this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data.Length];
			Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data, deviation, deviation.Length);
			this.StudyArrRec[studyIndex].StudyArr2[outputColumn + 1].Data = new float[source.Length];
			for (int i = this.Studies[studyIndex].BBand.AvgPeriod - 1; i < count; i++)
			{
				this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = average[i] + this.Studies[studyIndex].BBand.StdDev * deviation[i];
				this.StudyArrRec[studyIndex].StudyArr2[outputColumn + 1].Data[i] = Convert.ToSingle(Math.Max(0.0, (double)(average[i] - this.Studies[studyIndex].BBand.StdDev * deviation[i])));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculateAverageTrueRange(int studyIndex, int outputColumn, int period)
		{
			if (this.FNextRHSBarTick < period)
			{
				return;
			}
			// Intraday charts with IDayBarSize 0 are skipped, leaving the column unchanged.
			if (this.IDayBarSize == 0 && this.FChartPeriod == 'I')
			{
				return;
			}
			float[] ranges = new float[this.DataArray.Length];
			this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data = new float[this.DataArray.Length];
			ranges = this.CalculateRangeSeries();
			// Takes a simple moving average of the per-bar true ranges built from DataArray.
			this.CalculateSMA(studyIndex, outputColumn, period, 0, ranges);
		}

		/// <summary>
		/// Seeds with CalculateSMA, then overwrites from index period onward with the recursive
		/// average (prev * (period - 1) + tr) / period. This relies on the SMA value at period - 1
		/// as the starting point. For example, with period 3, a seed of 2 and a true range of 5
		/// give (2 * 2 + 5) / 3 = 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculateSmoothedTrueRange(int studyIndex, int outputColumn, int period, float[] high, float[] low, float[] close)
		{
			if (this.FNextRHSBarTick < period)
			{
				return;
			}
			int count = this.FNextRHSBarTick + 1;
			if (this.IDayBarSize == 0 && this.FChartPeriod == 'I')
			{
				return;
			}
			float[] trueRanges = new float[this.DataArray.Length];
			this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data = new float[this.DataArray.Length];
			trueRanges = this.CalculateTrueRangeSeries(high, low, close);
			this.CalculateSMA(studyIndex, outputColumn, period, 0, trueRanges);
			for (int i = period; i < count; i++)
			{
				this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = (this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i - 1] * (float)(period - 1) + trueRanges[i]) / (float)period;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculateAverageTrueRangeSma(int studyIndex, int outputColumn, int period, float[] high, float[] low, float[] close)
		{
			if (this.FNextRHSBarTick < period)
			{
				return;
			}
			if (this.IDayBarSize == 0 && this.FChartPeriod == 'I')
			{
				return;
			}
			float[] trueRanges = new float[this.DataArray.Length];
			this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data = new float[this.DataArray.Length];
			trueRanges = this.CalculateTrueRangeSeries(high, low, close);
			// Replaces the column's array reference with the one CalculateSMA_NewHk returns, which
			// is null for empty input.
			this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data = this.CalculateSMA_NewHk(period, 0, trueRanges);
		}

		/// <summary>
		/// Running simple moving average: it sums the first Period inputs, then slides the window
		/// by adding the new input / Period and subtracting the dropped one. For Period 3 and input
		/// 1, 2, 3, 4, result[2] = 2 and result[3] = 2 + 4/3 - 1/3 = 3. Entries before Period - 1
		/// stay 0. Period must be between 1 and the input length, otherwise indexing throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal float[] CalculateSMA_NewHk(int Period, int ShiftBy, float[] InArray)
		{
			if (InArray.Length == 0)
			{
				return null;
			}
			float sum = 0f;
			float[] result = new float[InArray.Length];
			for (int i = 0; i < Period; i++)
			{
				sum += InArray[i];
			}
			result[Period - 1] = sum / (float)Period;
			for (int i = Period; i < InArray.Length; i++)
			{
				result[i] = result[i - 1] + InArray[i] / (float)Period - InArray[i - Period] / (float)Period;
			}
			if (ShiftBy != 0)
			{
				// The shift is done in place on result, so the returned array is the shifted one.
				HelperUtility.FrmChartNew.ShiftBySeries(result, ShiftBy);
			}
			return result;
		}

		/// <summary>
		/// Shifts values in place. Array.Copy handles the overlapping copy within one array
		/// correctly. A positive shift moves data right and keeps the original leading entries, so
		/// [1, 2, 3, 4] shifted by 1 becomes [1, 1, 2, 3]. A shift of -1 gives [2, 3, 4, 4]. A
		/// shift larger than the length makes the copy length negative, and Array.Copy throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static float[] ShiftBySeries(float[] DataArr, int ShiftBy)
		{
			if (ShiftBy >= 0)
			{
				Array.Copy(DataArr, 0, DataArr, ShiftBy, DataArr.Length - ShiftBy);
			}
			else
			{
				Array.Copy(DataArr, Math.Abs(ShiftBy), DataArr, 0, DataArr.Length + ShiftBy);
			}
			return DataArr;
		}

		/// <summary>
		/// Moving average that starts at the first non-NaN input. Period is pushed forward by that
		/// index, so the warm-up begins where the data begins, and each average is written ShiftBy
		/// positions later. For example, with windowSize 3, firstIndex 2 and ShiftBy 0, the first
		/// average is at i = 4 and covers inputs 2 to 4.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CalculateSMAForMOSuperTrnd(int Index, int OutCol, int Period, int ShiftBy, float[] InArray)
		{
			float sum = 0f;
			int firstIndex = -1;
			int windowSize = Period;
			if (this.FNextRHSBarTick < Period)
			{
				return;
			}
			int count = this.FNextRHSBarTick + 1;
			int offset = 0;
			List<float> list = InArray.ToList<float>();
			firstIndex = list.FindIndex((float value) => !float.IsNaN(value));
			if (firstIndex < 0)
			{
				firstIndex = 0;
			}
			// Period is reused as an end-of-warm-up marker, while windowSize keeps the real window
			// length.
			Period += firstIndex;
			// offset is the smaller of ShiftBy and firstIndex, which moves the end of the warm-up
			// earlier.
			if (ShiftBy < firstIndex)
			{
				offset = ShiftBy;
			}
			else
			{
				offset = firstIndex;
			}
			this.StudyArrRec[Index].StudyArr2[OutCol].Data = new float[InArray.Length];
			try
			{
				for (int i = firstIndex; i < count; i++)
				{
					if (i + ShiftBy >= count + 1)
					{
						break;
					}
					if (i < Period - 1 - offset)
					{
						this.StudyArrRec[Index].StudyArr2[OutCol].Data[i] = 0f;
						sum /= (float)i;
					}
					else
					{
						for (int j = 0; j < windowSize; j++)
						{
							sum += InArray[i - j];
						}
						sum /= (float)windowSize;
					}
					// Outputs that would land at or beyond count end the loop instead of being
					// written.
					if (i + ShiftBy >= count)
					{
						break;
					}
					this.StudyArrRec[Index].StudyArr2[OutCol].Data[i + ShiftBy] = sum;
					sum = 0f;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// True range per bar: the largest of high - low, |high - previous close| and |low -
		/// previous close|. Bar 0 has no previous close and uses high - low alone. Entries at or
		/// beyond FNextRHSBarTick + 1 stay zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private float[] CalculateTrueRangeSeries(float[] high, float[] low, float[] close)
		{
			float[] result = new float[this.DataArray.Length];
			int count = this.FNextRHSBarTick + 1;
			result[0] = high[0] - low[0];
			for (int i = 1; i < count; i++)
			{
				float range = high[i] - low[i];
				float highGap = Math.Abs(high[i] - close[i - 1]);
				float lowGap = Math.Abs(low[i] - close[i - 1]);
				result[i] = Math.Max(Math.Max(range, highGap), lowGap);
			}
			return result;
		}

		/// <summary>
		/// Same true-range formula as CalculateTrueRangeSeries, but it reads from DataArray.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private float[] CalculateRangeSeries()
		{
			float[] result = new float[this.DataArray.Length];
			int count = this.FNextRHSBarTick + 1;
			for (int i = 0; i < count; i++)
			{
				float range = this.DataArray[i].High - this.DataArray[i].Low;
				// Bar 0 uses its own close as the previous close, so its gaps are measured against
				// itself.
				int prev = i > 0 ? i - 1 : i;
				float highToClose = Math.Abs(this.DataArray[i].High - this.DataArray[prev].Close);
				float lowToClose = Math.Abs(this.DataArray[i].Low - this.DataArray[prev].Close);
				// For example, with high 12, low 10 and a previous close of 8, the result is max(2, 4, 2) = 4.
				result[i] = Math.Max(Math.Max(range, highToClose), lowToClose);
			}
			return result;
		}

		/// <summary>
		/// Population standard deviation over period bars, dividing by period. It uses the SMA at
		/// the current bar, read back from the output column, as the centre. For example, with
		/// period 3, source 2, 4, 6 and average 4, the squares 4, 0, 4 give sqrt(8/3) ≈ 1.63. The
		/// mode argument does not affect the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalculateStandardDeviation(int studyIndex, int outputColumn, float[] source, int period, char mode)
		{
			float[] average = new float[source.Length];
			this.CalculateSMA(studyIndex, outputColumn, period, 0, source);
			Array.Copy(this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data, average, average.Length);
			int count = Math.Min(this.FNextRHSBarTick + 1, this.LastVisibleRecord);
			for (int i = 0; i < count; i++)
			{
				this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = 0f;
				// Bars before period - 1 lack a full window and are left at zero.
				if (i >= period - 1)
				{
					float sumSquares = 0f;
					for (int j = 0; j < period; j++)
					{
						float difference = average[i] - source[i - j];
						sumSquares += difference * difference;
					}
					this.StudyArrRec[studyIndex].StudyArr2[outputColumn].Data[i] = Convert.ToSingle(Math.Sqrt((double)(sumSquares / (float)period)));
				}
			}
		}
	}
}
