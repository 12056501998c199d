/*
 * Edits a layer's settings in a property grid and tells the owner about two of those edits. The
 * constructor stores the layer, and the Load handler binds it to the grid. When the grid reports a
 * changed value, the item's label decides whether TransparentColorChange or ShowStateChange is
 * raised. Closing the form clears both events.
 */
using Collector;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SingleSurvey.Controls
{
    public class FrmPropertyLayer : Form
    {
        /// <summary>
        /// 显示状态已更改
        /// </summary>
        public event Action<bool> ShowStateChange;
        /// <summary>
        /// 透明颜色更改
        /// </summary>
        public event Action<Color> TransparentColorChange;

        /// <summary>
        /// Starts as an empty object, so the parameterless constructor shows a grid with no
        /// properties.
        /// </summary>
        private object selectedObject = new object();
        private IContainer components;
        private PropertyGrid propertyGrid1;

        public FrmPropertyLayer()
        {
            InitializeComponent();
        }
        public FrmPropertyLayer(LayerProperty layer)
        {
            // Only stored here; the grid receives it in the Load handler.
            selectedObject = layer;
            InitializeComponent();
        }
        /// <summary>
        /// 加载窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPropertyLayer_Load(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = selectedObject;
        }
        /// <summary>
        /// 属性更改事件
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        void PropertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Label is the name the grid displays, so a changed display name would fall through to
            // the default case.
            switch(e.ChangedItem.Label)
            {
                //默认显示颜色更改
                case "DefaultColor":
                    // Invoked only when someone subscribes; the cast expects the item's value to
                    // be a Color.
                    if (TransparentColorChange != null)
                        TransparentColorChange.Invoke((Color)(e.ChangedItem.Value));
                    break;
                //显示属性控件更改
                case "ShowState":
                    if (ShowStateChange != null)
                        ShowStateChange.Invoke((bool)(e.ChangedItem.Value));
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 关闭的时候就释放事件（因为窗体是缓存模式，再次启用的时候，就会报错的问题）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FrmPropertyLayer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing both events on close means subscribers must attach again before the form is
            // shown again.
            ShowStateChange = null;
            TransparentColorChange = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmPropertyLayer));
            this.propertyGrid1 = new PropertyGrid();
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(this.PropertyGrid1_PropertyValueChanged);
            // 
            // FrmPropertyLayer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.propertyGrid1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FrmPropertyLayer";
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.FrmPropertyLayer_FormClosing);
            this.Load += new EventHandler(this.FrmPropertyLayer_Load);
            this.ResumeLayout(false);
        }
    }
}
