/*
 * Looks up a code name string for the study kind held in the form's tag field, inside the
 * StudySelection form partial class. GetCodeName reads that field once, picks a result with one
 * switch over TNewStudies, and returns it. It changes no state and needs no other call first,
 * beyond tag having been set. Every enum member that has a case label yields "". Any value without
 * a label falls to default and yields null, so callers see two possible outcomes rather than a
 * distinct string per study.
 */
using System.Xml.Serialization;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Runtime.CompilerServices;
namespace HelperUtility
{
	internal partial class StudySelection : System.Windows.Forms.Form
	{
		/// <summary>
		/// Takes no arguments, and the result depends only on the current value of tag. For
		/// example, with tag set to RSI2 the RSI2 label matches and "" is returned. With a
		/// TNewStudies value that has no label, such as an integer cast to the enum that names no
		/// member, default is taken and null comes back.
		/// </summary>
		public string GetCodeName()
		{
			// Starting at null gives the default branch its meaning: default assigns nothing, so
			// null is returned exactly when no label matches the tag.
			string functionReturnValue = null;
			// The field is read once into a local, and the switch and every case test that single
			// value rather than re-reading the field.
			TNewStudies tag = this.tag;
			switch (tag)
			{
				// Each section below sets the result and ends with break. C# requires this because
				// control may not fall from one non-empty section into the next. A given enum
				// member may appear as a label only once, so two members can share a result only
				// by having two labels.
				case TNewStudies.Open:
					functionReturnValue = "";
					break;
				case TNewStudies.High:
					functionReturnValue = "";
					break;
				case TNewStudies.Low:
					functionReturnValue = "";
					break;
				case TNewStudies.Close:
					functionReturnValue = "";
					break;
				case TNewStudies.Volume:
					functionReturnValue = "";
					break;
				case TNewStudies.Median:
					functionReturnValue = "";
					break;
				case TNewStudies.Average:
					functionReturnValue = "";
					break;
				case TNewStudies.Average2:
					functionReturnValue = "";
					break;
				case TNewStudies.Average3:
					functionReturnValue = "";
					break;
				// Numbered variants such as ATR and ATR2 are separate labels but produce the same
				// "". A caller comparing the returned strings therefore cannot tell a base study
				// from its variant and has to look at tag for that.
				case TNewStudies.ATR:
					functionReturnValue = "";
					break;
				case TNewStudies.ATR2:
					functionReturnValue = "";
					break;
				case TNewStudies.Consecutive_Change:
					functionReturnValue = "";
					break;
				case TNewStudies.Std_Dev:
					functionReturnValue = "";
					break;
				case TNewStudies.Std_Dev2:
					functionReturnValue = "";
					break;
				case TNewStudies.Std_Dev3:
					functionReturnValue = "";
					break;
				case TNewStudies.Variance:
					functionReturnValue = "";
					break;
				case TNewStudies.Trailing_Window:
					functionReturnValue = "";
					break;
				case TNewStudies.Trailing_Window2:
					functionReturnValue = "";
					break;
				// The Curr_ and later Prev_ members each have their own label with the same
				// result. Deleting one of these labels would still compile, because the switch has
				// a default. It would, however, change that tag's result from "" to null.
				case TNewStudies.Curr_Open:
					functionReturnValue = "";
					break;
				case TNewStudies.Curr_High:
					functionReturnValue = "";
					break;
				case TNewStudies.Curr_Low:
					functionReturnValue = "";
					break;
				case TNewStudies.Curr_Close:
					functionReturnValue = "";
					break;
				case TNewStudies.Curr_Median:
					functionReturnValue = "";
					break;
				case TNewStudies.Curr_Typical:
					functionReturnValue = "";
					break;
				case TNewStudies.Curr_Average:
					functionReturnValue = "";
					break;
				case TNewStudies.Curr_Volume:
					functionReturnValue = "";
					break;
				case TNewStudies.Prev_Open:
					functionReturnValue = "";
					break;
				case TNewStudies.Prev_High:
					functionReturnValue = "";
					break;
				case TNewStudies.Prev_Low:
					functionReturnValue = "";
					break;
				case TNewStudies.Prev_Close:
					functionReturnValue = "";
					break;
				case TNewStudies.Prev_Median:
					functionReturnValue = "";
					break;
				case TNewStudies.Prev_Typical:
					functionReturnValue = "";
					break;
				case TNewStudies.Prev_Average:
					functionReturnValue = "";
					break;
				case TNewStudies.Prev_Volume:
					functionReturnValue = "";
					break;
				// Day_ and Week_ open, high, low and close are eight labels, and all assign "".
				// For example, Week_Close matches here and returns "", the same string returned
				// for Day_Open.
				case TNewStudies.Day_Open:
					functionReturnValue = "";
					break;
				case TNewStudies.Day_High:
					functionReturnValue = "";
					break;
				case TNewStudies.Day_Low:
					functionReturnValue = "";
					break;
				case TNewStudies.Day_Close:
					functionReturnValue = "";
					break;
				case TNewStudies.Week_Open:
					functionReturnValue = "";
					break;
				case TNewStudies.Week_High:
					functionReturnValue = "";
					break;
				case TNewStudies.Week_Low:
					functionReturnValue = "";
					break;
				case TNewStudies.Week_Close:
					functionReturnValue = "";
					break;
				// PSAR through PSAR7 and Trailing_StopLoss through Trailing_StopLoss9 make sixteen
				// labels in a row. Each assigns "" and breaks, so no variant number changes the
				// result.
				case TNewStudies.PSAR:
					functionReturnValue = "";
					break;
				case TNewStudies.PSAR2:
					functionReturnValue = "";
					break;
				case TNewStudies.PSAR3:
					functionReturnValue = "";
					break;
				case TNewStudies.PSAR4:
					functionReturnValue = "";
					break;
				case TNewStudies.PSAR5:
					functionReturnValue = "";
					break;
				case TNewStudies.PSAR6:
					functionReturnValue = "";
					break;
				case TNewStudies.PSAR7:
					functionReturnValue = "";
					break;
				case TNewStudies.Trailing_StopLoss:
					functionReturnValue = "";
					break;
				case TNewStudies.Trailing_StopLoss2:
					functionReturnValue = "";
					break;
				case TNewStudies.Trailing_StopLoss3:
					functionReturnValue = "";
					break;
				case TNewStudies.Trailing_StopLoss4:
					functionReturnValue = "";
					break;
				case TNewStudies.Trailing_StopLoss5:
					functionReturnValue = "";
					break;
				case TNewStudies.Trailing_StopLoss6:
					functionReturnValue = "";
					break;
				case TNewStudies.Trailing_StopLoss7:
					functionReturnValue = "";
					break;
				case TNewStudies.Trailing_StopLoss8:
					functionReturnValue = "";
					break;
				case TNewStudies.Trailing_StopLoss9:
					functionReturnValue = "";
					break;
				// RSI, EMA and EOM labels follow the same one-assignment-then-break shape. Their
				// order in the switch has no effect, since C# matches a label by value, not by
				// position.
				case TNewStudies.RSI:
					functionReturnValue = "";
					break;
				case TNewStudies.RSI2:
					functionReturnValue = "";
					break;
				case TNewStudies.RSI3:
					functionReturnValue = "";
					break;
				case TNewStudies.RSI4:
					functionReturnValue = "";
					break;
				case TNewStudies.EMA:
					functionReturnValue = "";
					break;
				case TNewStudies.EMA2:
					functionReturnValue = "";
					break;
				case TNewStudies.EMA3:
					functionReturnValue = "";
					break;
				case TNewStudies.EMA4:
					functionReturnValue = "";
					break;
				case TNewStudies.EOM:
					functionReturnValue = "";
					break;
				// The MACD block covers eight labels, including the base, signal and histogram
				// variants. Each returns "", so a caller cannot separate a MACD line from its
				// histogram by this string.
				case TNewStudies.MACD:
					functionReturnValue = "";
					break;
				case TNewStudies.MACD2:
					functionReturnValue = "";
					break;
				case TNewStudies.MACD3:
					functionReturnValue = "";
					break;
				case TNewStudies.MACD_Signal:
					functionReturnValue = "";
					break;
				case TNewStudies.MACD_Signal2:
					functionReturnValue = "";
					break;
				case TNewStudies.MACD_Histogram:
					functionReturnValue = "";
					break;
				case TNewStudies.MACD_Histogram2:
					functionReturnValue = "";
					break;
				case TNewStudies.MACD_Histogram3:
					functionReturnValue = "";
					break;
				case TNewStudies.Previous_Values:
					functionReturnValue = "";
					break;
				case TNewStudies.Spearman:
					functionReturnValue = "";
					break;
				case TNewStudies.Pearson_Correlation:
					functionReturnValue = "";
					break;
				case TNewStudies.Pearson_Correlation2:
					functionReturnValue = "";
					break;
				case TNewStudies.Tau:
					functionReturnValue = "";
					break;
				case TNewStudies.Weighted_Tau:
					functionReturnValue = "";
					break;
				case TNewStudies.Wilcoxon:
					functionReturnValue = "";
					break;
				case TNewStudies.Rank:
					functionReturnValue = "";
					break;
				case TNewStudies.Slope:
					functionReturnValue = "";
					break;
				case TNewStudies.Volatility_Index:
					functionReturnValue = "";
					break;
				case TNewStudies.Beta:
					functionReturnValue = "";
					break;
				case TNewStudies.Theil_Sen:
					functionReturnValue = "";
					break;
				case TNewStudies.Arithmetic_Trend_Extend:
					functionReturnValue = "";
					break;
				case TNewStudies.Exponential_Trend_Extend:
					functionReturnValue = "";
					break;
				case TNewStudies.Exponential_Smoothing:
					functionReturnValue = "";
					break;
				case TNewStudies.Linear_Exp_Smoothing:
					functionReturnValue = "";
					break;
				case TNewStudies.Linear_Exp_Smoothing2:
					functionReturnValue = "";
					break;
				// Bollinger, Keltner and Donchian each list Upper, Middle and Lower, nine labels
				// in all. Every one of them assigns "".
				case TNewStudies.Bollinger_Upper:
					functionReturnValue = "";
					break;
				case TNewStudies.Bollinger_Middle:
					functionReturnValue = "";
					break;
				case TNewStudies.Bollinger_Lower:
					functionReturnValue = "";
					break;
				case TNewStudies.Keltner_Upper:
					functionReturnValue = "";
					break;
				case TNewStudies.Keltner_Middle:
					functionReturnValue = "";
					break;
				case TNewStudies.Keltner_Lower:
					functionReturnValue = "";
					break;
				case TNewStudies.Donchian_Upper:
					functionReturnValue = "";
					break;
				case TNewStudies.Donchian_Middle:
					functionReturnValue = "";
					break;
				case TNewStudies.Donchian_Lower:
					functionReturnValue = "";
					break;
				case TNewStudies.Stochastic_K:
					functionReturnValue = "";
					break;
				case TNewStudies.Stochastic_D:
					functionReturnValue = "";
					break;
				case TNewStudies.Williams_R:
					functionReturnValue = "";
					break;
				case TNewStudies.CCI:
					functionReturnValue = "";
					break;
				case TNewStudies.ROC:
					functionReturnValue = "";
					break;
				case TNewStudies.ADX:
					functionReturnValue = "";
					break;
				case TNewStudies.DI_Plus:
					functionReturnValue = "";
					break;
				case TNewStudies.DI_Minus:
					functionReturnValue = "";
					break;
				case TNewStudies.Aroon_Up:
					functionReturnValue = "";
					break;
				case TNewStudies.Aroon_Down:
					functionReturnValue = "";
					break;
				case TNewStudies.Aroon_Oscillator:
					functionReturnValue = "";
					break;
				case TNewStudies.OBV:
					functionReturnValue = "";
					break;
				case TNewStudies.MFI:
					functionReturnValue = "";
					break;
				case TNewStudies.Ichimoku_Cloud:
					functionReturnValue = "";
					break;
				case TNewStudies.Ichimoku_Tenkan:
					functionReturnValue = "";
					break;
				case TNewStudies.Ichimoku_Kijun:
					functionReturnValue = "";
					break;
				case TNewStudies.Ichimoku_Senkou_A:
					functionReturnValue = "";
					break;
				case TNewStudies.Ichimoku_Senkou_B:
					functionReturnValue = "";
					break;
				case TNewStudies.Ichimoku_Chikou:
					functionReturnValue = "";
					break;
				case TNewStudies.Ichimoku_Signal:
					functionReturnValue = "";
					break;
				// Pivot_Point with R1 to R3 and S1 to S3 is seven labels, followed by the two
				// Fibonacci members, all yielding "".
				case TNewStudies.Pivot_Point:
					functionReturnValue = "";
					break;
				case TNewStudies.Pivot_R1:
					functionReturnValue = "";
					break;
				case TNewStudies.Pivot_R2:
					functionReturnValue = "";
					break;
				case TNewStudies.Pivot_R3:
					functionReturnValue = "";
					break;
				case TNewStudies.Pivot_S1:
					functionReturnValue = "";
					break;
				case TNewStudies.Pivot_S2:
					functionReturnValue = "";
					break;
				case TNewStudies.Pivot_S3:
					functionReturnValue = "";
					break;
				case TNewStudies.Fibonacci_Retracement:
					functionReturnValue = "";
					break;
				case TNewStudies.Fibonacci_Extension:
					functionReturnValue = "";
					break;
				// The regression and statistics members from here down to Hurst_Exponent each get
				// their own section, with the same assignment of "".
				case TNewStudies.Linear_Regression:
					functionReturnValue = "";
					break;
				case TNewStudies.Linear_Regression_Slope:
					functionReturnValue = "";
					break;
				case TNewStudies.Linear_Regression_Intercept:
					functionReturnValue = "";
					break;
				case TNewStudies.Standard_Error:
					functionReturnValue = "";
					break;
				case TNewStudies.Z_Score:
					functionReturnValue = "";
					break;
				case TNewStudies.Skewness:
					functionReturnValue = "";
					break;
				case TNewStudies.Kurtosis:
					functionReturnValue = "";
					break;
				case TNewStudies.Covariance:
					functionReturnValue = "";
					break;
				case TNewStudies.Correlation:
					functionReturnValue = "";
					break;
				case TNewStudies.Autocorrelation:
					functionReturnValue = "";
					break;
				case TNewStudies.Percentile:
					functionReturnValue = "";
					break;
				case TNewStudies.Percent_Rank:
					functionReturnValue = "";
					break;
				case TNewStudies.Median_Absolute_Deviation:
					functionReturnValue = "";
					break;
				case TNewStudies.Mean_Deviation:
					functionReturnValue = "";
					break;
				case TNewStudies.Hurst_Exponent:
					functionReturnValue = "";
					break;
				case TNewStudies.Entropy:
					functionReturnValue = "";
					break;
				// Ratio, drawdown, filter and transform members continue the pattern. A tag of
				// Kalman_Filter, for example, matches its label and returns "".
				case TNewStudies.Sharpe_Ratio:
					functionReturnValue = "";
					break;
				case TNewStudies.Sortino_Ratio:
					functionReturnValue = "";
					break;
				case TNewStudies.Max_Drawdown:
					functionReturnValue = "";
					break;
				case TNewStudies.Drawdown_Duration:
					functionReturnValue = "";
					break;
				case TNewStudies.RSquared:
					functionReturnValue = "";
					break;
				case TNewStudies.Noise_Percent_Free_Rate:
					functionReturnValue = "";
					break;
				case TNewStudies.Kalman_Filter:
					functionReturnValue = "";
					break;
				case TNewStudies.Hodrick_Prescott:
					functionReturnValue = "";
					break;
				case TNewStudies.Savitzky_Golay:
					functionReturnValue = "";
					break;
				case TNewStudies.Fourier_Transform:
					functionReturnValue = "";
					break;
				case TNewStudies.Wavelet_Transform:
					functionReturnValue = "";
					break;
				case TNewStudies.Hilbert_Transform:
					functionReturnValue = "";
					break;
				// Strategy, Science and Custom_Study through Custom_Study4 are the last labelled
				// members. They also return "", so the labelled part of the switch never produces
				// a value other than "".
				case TNewStudies.Strategy_Basic:
					functionReturnValue = "";
					break;
				case TNewStudies.Strategy_Pro:
					functionReturnValue = "";
					break;
				case TNewStudies.Strategy_EasyLanguage:
					functionReturnValue = "";
					break;
				case TNewStudies.Science_Basic:
					functionReturnValue = "";
					break;
				case TNewStudies.Science_Professional:
					functionReturnValue = "";
					break;
				case TNewStudies.Custom_Study:
					functionReturnValue = "";
					break;
				case TNewStudies.Custom_Study2:
					functionReturnValue = "";
					break;
				case TNewStudies.Custom_Study3:
					functionReturnValue = "";
					break;
				case TNewStudies.Custom_Study4:
					functionReturnValue = "";
					break;
				// Reached for any tag value not named above. It assigns nothing, so the method
				// returns the null set at the start.
				default:
					break;
			}
			// This is the single exit point, and the result is either "" or null.
			// string.IsNullOrEmpty treats both alike. A check against "" or a read of Length tells
			// them apart, and reading Length on the null result throws NullReferenceException.
			return functionReturnValue;
		}
	}
}
