/*
 * Shows a set of delay and correlation results as grid rows and as one red curve, and reports the
 * delay with the highest correlation through SendDelay. Create the form with the results array;
 * showing it raises Load, which calls draw once to fill the grid and plot and then raise the
 * event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HCollector.Controls;
using DataCorrect.Properties;

namespace DataCorrect.DelayCorrect
{
    public partial class SectionResult : Form
    {
        /// <summary>
        /// Must hold at least one entry by the time the form loads, because draw reads result[0];
        /// the parameterless constructor leaves it unset.
        /// </summary>
        AutoCorrelationStruct[] result;
        List<PointF> maxCorPoint;
        public delegate void BestDelayEventHandler(double delay);
        public event BestDelayEventHandler SendDelay;
        AutoCorrelationStruct bestDelayStruct;

        public SectionResult()
        {
            InitializeComponent();
            maxCorPoint = new List<PointF>();
        }

        public SectionResult(AutoCorrelationStruct[] autoDelayResult)
        {
            InitializeComponent();
            result = autoDelayResult;
            maxCorPoint = new List<PointF>();
        }

        private void draw()
        {
            List<PointF[]> datas = new List<PointF[]>();
            List<DisplayDataStruct> displayData = new List<DisplayDataStruct>();
            DisplayDataStruct correspoint;
            bestDelayStruct = result[0];
            for (int i = 0; i < result.Length; ++i)
            {
                // The point's x is the negated delay, matching the grid, while SendDelay reports
                // the unnegated value: a delay of 2.5 plots at -2.5, shows "-2.5" and is sent as
                // 2.5.
                PointF tempPo = new PointF(-(float)result[i].Delay, (float)(result[i].Correlation));
                maxCorPoint.Add(tempPo);
                // The strict comparison keeps the first maximum, so correlations 0.2, 0.9, 0.9
                // select index 1.
                if (bestDelayStruct.Correlation < result[i].Correlation)
                { bestDelayStruct = result[i]; }

                // Writing through Rows[i] assumes the grid starts empty, so that the new row's
                // index equals i.
                dgvResultList.Rows.Add();
                dgvResultList.Rows[i].Cells[0].Value = (-result[i].Delay).ToString("0.#");
                dgvResultList.Rows[i].Cells[1].Value = result[i].Correlation.ToString();

            }
            drawViewer1.Size = panel1.Size;
            datas.Add(maxCorPoint.ToArray());
            DisplayDataStruct dataPoint = new DisplayDataStruct();
            dataPoint.DataColor = Color.Red;
            dataPoint.Data = datas[0];
            dataPoint.Name = Resources.delayCorrelation;
            displayData.Add(dataPoint);
            if (datas.Count > 1)
            {
                correspoint = new DisplayDataStruct();
                correspoint.Data = datas[1];
                correspoint.DataColor = Color.Blue;
                correspoint.Name = Resources.correlationValue;
                displayData.Add(correspoint);
            }
            drawViewer1.SetDisplayData(displayData.ToArray());
            // The event is raised without a null check, so a handler must be attached before the
            // form loads.
            SendDelay(bestDelayStruct.Delay);
        }

        private void SectionResult_Load(object sender, EventArgs e)
        {
            draw();
        }
    }
}
