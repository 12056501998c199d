using System;
using System.Collections.Generic;

namespace HCollector.FunctionClass
{
    /// <summary>
    /// Smoothing filters for a run of depths or heights. Each takes a window of `window` values centred on
    /// the point (window / 2 on each side; near the ends the window is cut off at the run's edge) and
    /// writes one value per input value into `result` (allocated when it is missing or too short).
    /// A window below 2 copies the input.
    /// </summary>
    public static class CurveFit
    {
        /// <summary>
        /// Median filter: each value becomes the median of its window.
        /// </summary>
        public static void midfilter(double[] data, int window, ref double[] result)
        {
            result = Prepare(data, result);
            int half = window / 2;
            for (int i = 0; i < data.Length; i++)
            {
                if (window < 2)
                {
                    result[i] = data[i];
                    continue;
                }
                List<double> values = Window(data, i, half);
                values.Sort();
                int n = values.Count;
                result[i] = n % 2 == 1 ? values[n / 2] : (values[n / 2 - 1] + values[n / 2]) / 2.0;
            }
        }

        /// <summary>
        /// Weighted moving average: the point itself weighs half + 1, its neighbours one less per step
        /// away (a triangle), so near values count more than far ones.
        /// </summary>
        public static void WeightedAverage(double[] data, int window, ref double[] result)
        {
            result = Prepare(data, result);
            int half = window / 2;
            for (int i = 0; i < data.Length; i++)
            {
                if (window < 2)
                {
                    result[i] = data[i];
                    continue;
                }
                double sum = 0, weights = 0;
                for (int j = Math.Max(0, i - half); j <= Math.Min(data.Length - 1, i + half); j++)
                {
                    double w = half + 1 - Math.Abs(j - i);
                    sum += w * data[j];
                    weights += w;
                }
                result[i] = sum / weights;
            }
        }

        /// <summary>
        /// Statistical filter: a value further than factor standard deviations from the mean of its window
        /// is an outlier and becomes the mean of the other values of the window; other values stay.
        /// </summary>
        public static void StatisticMethod(double[] data, int window, double factor, ref double[] result)
        {
            result = Prepare(data, result);
            int half = window / 2;
            for (int i = 0; i < data.Length; i++)
            {
                result[i] = data[i];
                if (window < 2)
                {
                    continue;
                }
                List<double> values = Window(data, i, half);
                int n = values.Count;
                if (n < 3)
                {
                    continue;
                }
                double mean = 0;
                foreach (double v in values)
                {
                    mean += v;
                }
                mean /= n;
                double variance = 0;
                foreach (double v in values)
                {
                    variance += (v - mean) * (v - mean);
                }
                double sigma = Math.Sqrt(variance / (n - 1));
                if (Math.Abs(data[i] - mean) > factor * sigma)
                {
                    result[i] = (mean * n - data[i]) / (n - 1);
                }
            }
        }

        private static double[] Prepare(double[] data, double[] result)
        {
            return result != null && result.Length >= data.Length ? result : new double[data.Length];
        }

        private static List<double> Window(double[] data, int i, int half)
        {
            List<double> values = new List<double>();
            for (int j = Math.Max(0, i - half); j <= Math.Min(data.Length - 1, i + half); j++)
            {
                values.Add(data[j]);
            }
            return values;
        }
    }
}
