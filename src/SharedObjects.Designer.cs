using System;
using System.ComponentModel;
using System.Windows.Forms;
using zAngA.Properties;
using Notification;

namespace zAngA
{
    #region SharedObjects - Timer

    public class SharedObjects : System.ComponentModel.Component
    {
        internal System.Windows.Forms.Timer ChromeTimer;

        #region Constructors

        public SharedObjects()
        {
            InitializeComponent();
        }
        #endregion
      
        #region container constructor

		public SharedObjects(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

        #endregion

        #region Event handlers

        protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ChromeTimer = new System.Windows.Forms.Timer(this.components);
            // 
            // ChromeTimer
            // 
            this.ChromeTimer.Interval = 1000;
            this.ChromeTimer.Tick += new System.EventHandler(this.ChromeTimer_Tick);
        }

		
        private void ChromeTimer_Tick(object sender, System.EventArgs e)
        {
            ChromeTimer.Enabled = false;

            Res.GetClipTextChrome();
        }

        #endregion
    } 
    #endregion  

}
