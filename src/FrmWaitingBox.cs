/*
 * Shows a small modal box with a message and no control box, so the user cannot close it. When it
 * first appears it runs the handler on a background thread, and when the handler ends it closes
 * itself on the UI thread.
 */
namespace PubWShopFunc
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Modal waiting box: shows the message, runs the handler off the UI thread and closes itself
    /// when the handler returns. The handler reaches the owner's controls through Invoke.
    /// </summary>
    public class FrmWaitingBox : Form
    {
        private IContainer components;
        private EventHandler<EventArgs> handler;

        public FrmWaitingBox(EventHandler<EventArgs> handler, string message)
        {
            // InitializeComponent has to run before the message is set, because labMessage only
            // exists once it has run.
            this.InitializeComponent();
            this.handler = handler;
            this.labMessage.Text = message;
        }

        #region  窗体事件
        /// <summary>
        /// Starting the worker from Shown means the window handle already exists when the worker
        /// later calls BeginInvoke.
        /// </summary>
        private void FrmWaitingBox_Shown(object sender, EventArgs e)
        {
            Thread worker = new Thread(delegate()
            {
                try
                {
                    this.handler(this, EventArgs.Empty);
                }
                finally
                {
                    // Close must run on the thread that owns the form, so it is queued with
                    // BeginInvoke; because it sits in finally, it also runs when the handler
                    // throws.
                    this.BeginInvoke(new Action(this.Close));
                }
            });
            worker.IsBackground = true;
            worker.Start();
        }
        #endregion

        #region 布局&事件
        private Label labMessage;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 组合界面和事件
        /// </summary>
        private void InitializeComponent()
        {
            this.labMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // labMessage
            this.labMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labMessage.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labMessage.Name = "labMessage";
            this.labMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // FrmWaitingBox
            this.ClientSize = new System.Drawing.Size(400, 80);
            this.Controls.Add(this.labMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.Name = "FrmWaitingBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.FrmWaitingBox_Shown);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
