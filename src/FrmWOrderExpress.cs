/*
 * A modal dialog that records how an order ships, either by express company or by a delivery staff
 * member, plus a tracking number. On Load, SetInfo locks the inputs in view-only mode and runs
 * InitDropItems behind a waiting box to fill both combo boxes from WShopClient lookups. It then
 * preselects the values held in the order passed to the constructor. Confirming writes the choices
 * back into that same order object, sends it through UpdateOrderDeliver, raises
 * EventUpdateOrderDeliver with it and closes with OK. Function keys F2 to F5, Enter and Esc mirror
 * the controls.
 */
namespace PubWShopFunc
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Because the error flag is true, any code that references this type fails to compile.
    /// </summary>
    [Obsolete("使用PubWShopForm.FrmWOrderExpress替代", true)]
    public class FrmWOrderExpress : Form
    {
        /// <summary>
        /// Raised only after the server reports success, with the same order object the dialog has
        /// just updated in place.
        /// </summary>
        public event EventUpdateOrderDeliverHandler EventUpdateOrderDeliver;

        private IContainer components;
        /// <summary>
        /// View-only mode: inputs and the confirm action are blocked, and only Esc stays active.
        /// </summary>
        private bool isShow;

        /// <summary>
        /// _isShow is applied only when an order is supplied, so a form built without an order
        /// always opens editable, and its confirm action then returns at once.
        /// </summary>
        public FrmWOrderExpress(string appTitle, WShopRequest request, UpdateOrderDeliverRequest _orderParam=null,bool _isShow=false)
        {
            this.InitializeComponent();
            this._appTitle = appTitle;
            this._wShopRequest = request;
            if (_orderParam != null)
            {
                this.orderParam = _orderParam;
                this.isShow=_isShow;
            }
        }
        #region 私有方法
        private string _appTitle;
        /// <summary>
        /// Read by SetInfo to preselect the controls and mutated directly by btnOK_Click, so the
        /// caller's object sees every change, including those made before a validation stop.
        /// </summary>
        private UpdateOrderDeliverRequest orderParam;
        private WShopRequest _wShopRequest;
        /// <summary>
        /// 窗体信息设置
        /// </summary>
        private void SetInfo()
        {
            // Disabling btnOK does not block Enter, which is why the key handler also checks
            // isShow.
            if (this.isShow)
            {
                this.radDeliveryType1.Enabled = false;
                this.radDeliveryType2.Enabled = false;
                this.cboBoxDeliveryType1.Enabled = false;
                this.cboBoxDeliveryType2.Enabled = false;
                this.txtBoxExpressNo.Enabled = false;
                this.btnOK.Enabled = false;
                this.slDeliveryType.Text = "配送方式：";
            }
            //初始化显示信息
            this.labOrder.Text = string.Format("订单编号：{0} ", this.orderParam?.orderno);

            // 显示等待框并初始化下拉列表
            using (FrmWaitingBox box = new FrmWaitingBox(new EventHandler<EventArgs>(this.InitDropItems), "正在初始化下拉列表，请稍后......"))
            {
                // ShowDialog blocks until InitDropItems has finished, so both combo Tags are set
                // before radDeliveryType_CheckedChanged below reads them.
                box.ShowDialog(this);
            }
            //选中配送方式
            if ((this.orderParam != null) && (this.orderParam.delivery_type > 0))
            {
                // Type 1 means express, and any other positive value means staff delivery. For
                // example, delivery_type 2 unchecks radDeliveryType1 and checks radDeliveryType2.
                this.radDeliveryType1.Checked = this.orderParam.delivery_type == 1;
                this.radDeliveryType2.Checked = !this.radDeliveryType1.Checked;
                // Called explicitly because radDeliveryType1 starts checked in the designer.
                // Setting it to true again raises no CheckedChanged, so the combo visibility would
                // not be refreshed.
                radDeliveryType_CheckedChanged(this.radDeliveryType1.Checked ? this.radDeliveryType1 : this.radDeliveryType2, null);
                if (this.radDeliveryType1.Checked)
                {
                    //选中快递公司
                    this.slDeliver.Text = "快递公司：";
                    // Matches against ValueMember "Id". This line runs after the handler call, so
                    // its label text replaces the one the handler set.
                    this.cboBoxDeliveryType1.SelectedValue = this.orderParam.express_company;                    
                    this.cboBoxDeliveryType1.SelectedText = this.orderParam.other_express_company_name;
                }
                else if (this.radDeliveryType2.Checked)
                {
                    this.slDeliver.Text = "配送员：";
                    this.cboBoxDeliveryType2.SelectedValue=this.orderParam.delivery_man;
                }
                //给单号赋值
                this.txtBoxExpressNo.Text= this.orderParam.other_express_no;
               
            }
            else
            {
                // No saved type, so express is the default. It is already checked by the designer,
                // so no change event fires here.
                this.radDeliveryType1.Checked = true;
            }
        }

        /// <summary>
        /// 初始化下拉列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InitDropItems(object sender, EventArgs e)
        {
            // Runs two independent lookups. A failed express lookup only shows a message and still
            // loads staff, but a failed staff lookup returns before binding, leaving
            // cboBoxDeliveryType2.Tag null.
            WShopClient wShopClient = new WShopClient();
            #region 初始化快递公司下拉列表
            List<ExpressCompany> lstExpress = new List<ExpressCompany>();
            GetExpressCompanyRequest getExpressRequest = new GetExpressCompanyRequest(this._wShopRequest.shopid);
            WShopResultDTO<List<ExpressCompany>> responseExpress = wShopClient.GetExpressCompany(getExpressRequest);
            if (!responseExpress.success)
            {
                MessageBox.Show(responseExpress.message, this._appTitle);
            }
            else
            {
                lstExpress = responseExpress.data;
                // An empty or null list still gets bound, so Tag then holds that empty or null
                // list, which the radio handler reports as missing.
                if (lstExpress == null || lstExpress.Count <= 0)
                {
                    MessageBox.Show("快递公司列表没有获取到，请在微商城添加快递公司信息。", this._appTitle);
                }
                // Invoke runs the binding on the thread that owns the combo box, and the list is
                // also kept in Tag for later lookups by id.
                this.Invoke(new Action(delegate()
                {
                    this.cboBoxDeliveryType1.DataSource = lstExpress;
                    this.cboBoxDeliveryType1.DisplayMember = "expressname";
                    this.cboBoxDeliveryType1.ValueMember = "Id";
                    this.cboBoxDeliveryType1.Tag = lstExpress;
                }));
            }
            #endregion
            #region 初始化配送员下拉列表
            List<DeliveryStaffDTO> lstStaff = new List<DeliveryStaffDTO>();
            GetDeliveryStaffRequest getDeliveryStaffRequest = new GetDeliveryStaffRequest(this._wShopRequest.shopid);
            WShopResultDTO<List<DeliveryStaffDTO>> responseStaff = wShopClient.GetDeliveryStaff(getDeliveryStaffRequest);
            if (!responseStaff.success)
            {
                MessageBox.Show(responseStaff.message, this._appTitle);
                // Leaves the staff combo unbound and its Tag null, which btnOK_Click tolerates.
                return;
            }
            lstStaff = responseStaff.data;
            if (lstStaff == null || lstStaff.Count <= 0)
            {
                MessageBox.Show("配送员列表没有获取到，请在微商城添加配送员信息。", this._appTitle);
            }
            this.Invoke(new Action(delegate()
            {
                this.cboBoxDeliveryType2.DataSource = lstStaff;
                this.cboBoxDeliveryType2.DisplayMember = "staff_name";
                this.cboBoxDeliveryType2.ValueMember = "Id";
                this.cboBoxDeliveryType2.Tag = lstStaff;
            }));
            #endregion
        }        
        #endregion

        #region  窗体及控件事件
        private void FrmWOrderExpress_Load(object sender, EventArgs e)
        {
            this.SetInfo();
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these keys reach the form even while a
        /// child control has focus.
        /// </summary>
        private void FrmWOrderExpress_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.F2:
                    if (this.isShow) return;
                    this.radDeliveryType1.Checked = true;
                    this.radDeliveryType2.Checked = false;
                    // Called directly so the combo swap happens even when the radio state did not
                    // change.
                    this.radDeliveryType_CheckedChanged(this.radDeliveryType1, e);
                    break;
                case Keys.F3:
                    if (this.isShow) return;
                    this.radDeliveryType1.Checked = false;
                    this.radDeliveryType2.Checked = true;
                    this.radDeliveryType_CheckedChanged(this.radDeliveryType2, e);
                    break;
                case Keys.F4:
                    if (this.isShow) return;
                    if (this.radDeliveryType1.Checked)
                    {
                        this.cboBoxDeliveryType1.Focus(); 
                    }
                    else if (this.radDeliveryType2.Checked)
                    {
                        this.cboBoxDeliveryType2.Focus();
                    }
                    break;
                case Keys.F5:
                    if (this.isShow) return;
                    this.txtBoxExpressNo.Focus();
                    this.txtBoxExpressNo.SelectAll();
                    break;
                case Keys.Enter:
                    if (this.isShow) return;
                    // Enter goes straight to the confirm logic and does not depend on which
                    // control has focus.
                    this.btnOK_Click(sender, e);
                    break;
                case Keys.Escape:
                    // Esc is allowed in view-only mode as the only way to close.
                    this.btnCancel_Click(sender, e);
                    break;
                default:
                    break;
            }
        }        

        private void FrmWOrderExpress_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// “确认”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Without an order there is nothing to save.
            if (this.orderParam == null)
            {
                return;
            }
            //设置配送方式
            this.orderParam.delivery_type = this.radDeliveryType1.Checked ? 1 : 2;
            //设置快递公司
            if (this.orderParam.delivery_type == 1)
            {
                // SelectedValue becomes null unless it holds a long. No company, like a
                // non-positive id, stops the save below.
                this.orderParam.express_company = this.cboBoxDeliveryType1.SelectedValue as long?;
                // The display text is stored even when the id check below fails.
                this.orderParam.other_express_company_name = this.cboBoxDeliveryType1.Text.Trim();
                if ((this.orderParam.express_company ?? 0) <= 0)
                {
                    MessageBox.Show("没有选择快递公司,请选择快递公司后配送。", this._appTitle);
                    return;
                }               
            }
            else if (this.orderParam.delivery_type == 2)
            {
                //设置配送员
                this.orderParam.delivery_man = this.cboBoxDeliveryType2.SelectedValue as long?;                
                // Name and phone come from the list kept in Tag by InitDropItems. If the id is not
                // found there, the previous values on the order stay unchanged.
                var dataStaff = this.cboBoxDeliveryType2.Tag as List<DeliveryStaffDTO>;
                if (dataStaff != null)
                {
                    if (dataStaff.Any(s => s.id == this.orderParam.delivery_man))
                    {
                        this.orderParam.delivery_man_name = dataStaff.First(s => s.id == this.orderParam.delivery_man).staff_name;
                        this.orderParam.delivery_tel = dataStaff.First(s => s.id == this.orderParam.delivery_man).staff_tel;
                    }
                }
                // Checked after the assignment, so a missing staff choice still overwrites
                // delivery_man with null before returning.
                if ((this.orderParam.delivery_man ?? 0) <= 0)
                {
                    MessageBox.Show("没有选择配送员,请选择配送员后配送。", this._appTitle);
                    return;
                }
               
            }
            //设置快递单号
            this.orderParam.isotherexpress = 1;
            // The tracking number is not validated and may be empty.
            this.orderParam.other_express_no = this.txtBoxExpressNo.Text.Trim();
                       

            WShopClient wShopClient = new WShopClient();
            // Sends the mutated order, and the response data is not used here.
            WShopResultDTO<ExpressInfoDTO> response = wShopClient.UpdateOrderDeliver(this.orderParam);
            if (!response.success)
            {
                MessageBox.Show(response.message, this._appTitle);
                return;
            }
            // The status is set only when the server message equals this exact text, and is
            // otherwise left as it was.
            if (response.message == "订单已发货！")
            {
                this.orderParam.transmissionStatus = "1";
            }         

            this.EventUpdateOrderDeliver(this.orderParam);
            // btnOK has DialogResult None in the designer, so the dialog closes only here, after a
            // successful save, and stays open on every earlier return.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// “退出”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Assigning DialogResult closes the modal dialog, and the order object is left
            // untouched.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Shared by both radios. It checks which radio is checked instead of using sender, so the
        /// explicit calls and the real events behave the same.
        /// </summary>
        private void radDeliveryType_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radDeliveryType1.Checked)
            {
                this.slDeliver.Text = "选择快递公司：";
                this.cboBoxDeliveryType1.Visible = true;
                this.cboBoxDeliveryType2.Visible = false;
                //判断是否有快递公司
                List<ExpressCompany> lstExpress = this.cboBoxDeliveryType1.Tag as List<ExpressCompany>;
                // This only warns: the express combo stays visible and selectable even when it is
                // empty.
                if (lstExpress == null || lstExpress.Count == 0)
                {
                    MessageBox.Show("快递公司信息为空,请在微商城增加快递公司信息。", this._appTitle);
                    return;
                }
            }
            else if (this.radDeliveryType2.Checked)
            {
                this.slDeliver.Text = "选择配送员：";
                this.cboBoxDeliveryType1.Visible = false;
                this.cboBoxDeliveryType2.Visible = true;
                //判断是否有配送员
                List<DeliveryStaffDTO> lstStaff = this.cboBoxDeliveryType2.Tag as List<DeliveryStaffDTO>;
                if (lstStaff == null || lstStaff.Count == 0)
                {
                    MessageBox.Show("配送员信息为空,请在微商城增加配送员信息。", this._appTitle);
                }
            }
        }
        #endregion
        #region 布局&事件
        /// <summary>
        /// The signature passes the order object that btnOK_Click has just saved.
        /// </summary>
        public delegate void EventUpdateOrderDeliverHandler(UpdateOrderDeliverRequest request);

        private Label labelTitle1;
        private Button btnCancel;
        private Button btnOK;
        private Panel panelExt3;
        private Panel panelExt2;
        private Label slDeliveryType;
        private RadioButton radDeliveryType1;
        private Panel panelExt1;
        private Label slDeliver;
        private RadioButton radDeliveryType2;
        private Label slExpressNo;
        private ComboBox cboBoxDeliveryType2;
        private ComboBox cboBoxDeliveryType1;
        private TextBox txtBoxExpressNo;
        private Label labelEx2;
        private Label labelEx1;
        private Label labOrder;
        private Panel panel1;

        /// <summary>
        /// Releases the components container when disposing, then lets the base class dispose the
        /// child controls.
        /// </summary>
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.labOrder = new System.Windows.Forms.Label();
            this.labelTitle1 = new System.Windows.Forms.Label();
            this.panelExt3 = new System.Windows.Forms.Panel();
            this.labelEx2 = new System.Windows.Forms.Label();
            this.txtBoxExpressNo = new System.Windows.Forms.TextBox();
            this.slExpressNo = new System.Windows.Forms.Label();
            this.panelExt2 = new System.Windows.Forms.Panel();
            this.labelEx1 = new System.Windows.Forms.Label();
            this.slDeliver = new System.Windows.Forms.Label();
            this.cboBoxDeliveryType2 = new System.Windows.Forms.ComboBox();
            this.cboBoxDeliveryType1 = new System.Windows.Forms.ComboBox();
            this.panelExt1 = new System.Windows.Forms.Panel();
            this.radDeliveryType2 = new System.Windows.Forms.RadioButton();
            this.radDeliveryType1 = new System.Windows.Forms.RadioButton();
            this.slDeliveryType = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panelExt3.SuspendLayout();
            this.panelExt2.SuspendLayout();
            this.panelExt1.SuspendLayout();
            this.SuspendLayout();
            // panel1
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.labOrder);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.panelExt3);
            this.panel1.Controls.Add(this.panelExt2);
            this.panel1.Controls.Add(this.panelExt1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(572, 266);
            this.panel1.TabIndex = 0;
            // labOrder
            this.labOrder.BackColor = System.Drawing.Color.Transparent;
            this.labOrder.Location = new System.Drawing.Point(32, 220);
            this.labOrder.Margin = new System.Windows.Forms.Padding(0);
            this.labOrder.Name = "labOrder";
            this.labOrder.Size = new System.Drawing.Size(328, 29);
            this.labOrder.TabIndex = 117;
            this.labOrder.Text = "订单信息：";
            // labelTitle1
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(572, 50);
            this.labelTitle1.TabIndex = 116;
            this.labelTitle1.Text = "订单快递信息";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // panelExt3
            this.panelExt3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelExt3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelExt3.Controls.Add(this.labelEx2);
            this.panelExt3.Controls.Add(this.txtBoxExpressNo);
            this.panelExt3.Controls.Add(this.slExpressNo);
            this.panelExt3.Location = new System.Drawing.Point(30, 158);
            this.panelExt3.Name = "panelExt3";
            this.panelExt3.Size = new System.Drawing.Size(516, 44);
            this.panelExt3.TabIndex = 17;
            // labelEx2
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(399, 15);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(29, 12);
            this.labelEx2.TabIndex = 5;
            this.labelEx2.Text = "(F5)";
            // txtBoxExpressNo
            this.txtBoxExpressNo.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBoxExpressNo.Location = new System.Drawing.Point(155, 10);
            this.txtBoxExpressNo.MaxLength = 50;
            this.txtBoxExpressNo.Name = "txtBoxExpressNo";
            this.txtBoxExpressNo.Size = new System.Drawing.Size(237, 23);
            this.txtBoxExpressNo.TabIndex = 1;
            // slExpressNo
            this.slExpressNo.BackColor = System.Drawing.Color.Transparent;
            this.slExpressNo.Dock = System.Windows.Forms.DockStyle.Left;
            this.slExpressNo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.slExpressNo.Location = new System.Drawing.Point(0, 0);
            this.slExpressNo.Margin = new System.Windows.Forms.Padding(0);
            this.slExpressNo.Name = "slExpressNo";
            this.slExpressNo.Size = new System.Drawing.Size(134, 42);
            this.slExpressNo.TabIndex = 3;
            this.slExpressNo.Text = "快递单号信息:";
            this.slExpressNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // panelExt2
            this.panelExt2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelExt2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelExt2.Controls.Add(this.labelEx1);
            this.panelExt2.Controls.Add(this.slDeliver);
            this.panelExt2.Controls.Add(this.cboBoxDeliveryType2);
            this.panelExt2.Controls.Add(this.cboBoxDeliveryType1);
            this.panelExt2.Location = new System.Drawing.Point(30, 108);
            this.panelExt2.Name = "panelExt2";
            this.panelExt2.Size = new System.Drawing.Size(516, 44);
            this.panelExt2.TabIndex = 17;
            // labelEx1
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(399, 15);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(29, 12);
            this.labelEx1.TabIndex = 5;
            this.labelEx1.Text = "(F4)";
            // slDeliver
            this.slDeliver.BackColor = System.Drawing.Color.Transparent;
            this.slDeliver.Dock = System.Windows.Forms.DockStyle.Left;
            this.slDeliver.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.slDeliver.Location = new System.Drawing.Point(0, 0);
            this.slDeliver.Margin = new System.Windows.Forms.Padding(0);
            this.slDeliver.Name = "slDeliver";
            this.slDeliver.Size = new System.Drawing.Size(134, 42);
            this.slDeliver.TabIndex = 2;
            this.slDeliver.Text = "选择快递公司:";
            this.slDeliver.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // cboBoxDeliveryType2
            this.cboBoxDeliveryType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxDeliveryType2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboBoxDeliveryType2.FormattingEnabled = true;
            this.cboBoxDeliveryType2.Location = new System.Drawing.Point(156, 9);
            this.cboBoxDeliveryType2.Name = "cboBoxDeliveryType2";
            this.cboBoxDeliveryType2.Size = new System.Drawing.Size(237, 24);
            this.cboBoxDeliveryType2.TabIndex = 4;
            this.cboBoxDeliveryType2.Visible = false;
            // cboBoxDeliveryType1
            this.cboBoxDeliveryType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxDeliveryType1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboBoxDeliveryType1.FormattingEnabled = true;
            this.cboBoxDeliveryType1.Location = new System.Drawing.Point(156, 9);
            this.cboBoxDeliveryType1.Name = "cboBoxDeliveryType1";
            this.cboBoxDeliveryType1.Size = new System.Drawing.Size(237, 24);
            this.cboBoxDeliveryType1.TabIndex = 3;
            // panelExt1
            this.panelExt1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelExt1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelExt1.Controls.Add(this.radDeliveryType2);
            this.panelExt1.Controls.Add(this.radDeliveryType1);
            this.panelExt1.Controls.Add(this.slDeliveryType);
            this.panelExt1.Location = new System.Drawing.Point(30, 58);
            this.panelExt1.Name = "panelExt1";
            this.panelExt1.Size = new System.Drawing.Size(516, 44);
            this.panelExt1.TabIndex = 17;
            // radDeliveryType2
            this.radDeliveryType2.AutoSize = true;
            this.radDeliveryType2.Location = new System.Drawing.Point(267, 13);
            this.radDeliveryType2.Name = "radDeliveryType2";
            this.radDeliveryType2.Size = new System.Drawing.Size(107, 16);
            this.radDeliveryType2.TabIndex = 2;
            this.radDeliveryType2.Text = "配送员配送(F3)";
            this.radDeliveryType2.UseVisualStyleBackColor = true;
            this.radDeliveryType2.CheckedChanged += new System.EventHandler(this.radDeliveryType_CheckedChanged);
            // radDeliveryType1
            this.radDeliveryType1.AutoSize = true;
            this.radDeliveryType1.Checked = true;
            this.radDeliveryType1.Location = new System.Drawing.Point(155, 13);
            this.radDeliveryType1.Name = "radDeliveryType1";
            this.radDeliveryType1.Size = new System.Drawing.Size(95, 16);
            this.radDeliveryType1.TabIndex = 2;
            this.radDeliveryType1.TabStop = true;
            this.radDeliveryType1.Text = "快递配送(F2)";
            this.radDeliveryType1.UseVisualStyleBackColor = true;
            this.radDeliveryType1.CheckedChanged += new System.EventHandler(this.radDeliveryType_CheckedChanged);
            // slDeliveryType
            this.slDeliveryType.BackColor = System.Drawing.Color.Transparent;
            this.slDeliveryType.Dock = System.Windows.Forms.DockStyle.Left;
            this.slDeliveryType.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.slDeliveryType.Location = new System.Drawing.Point(0, 0);
            this.slDeliveryType.Margin = new System.Windows.Forms.Padding(0);
            this.slDeliveryType.Name = "slDeliveryType";
            this.slDeliveryType.Size = new System.Drawing.Size(134, 42);
            this.slDeliveryType.TabIndex = 1;
            this.slDeliveryType.Text = "选择配送方式:";
            this.slDeliveryType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // btnCancel
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(466, 212);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 44);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // btnOK
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Location = new System.Drawing.Point(371, 212);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(81, 44);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "确认(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // FrmWOrderExpress
            this.ClientSize = new System.Drawing.Size(589, 302);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmWOrderExpress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWOrderExpress_FormClosing);
            this.Load += new System.EventHandler(this.FrmWOrderExpress_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmWOrderExpress_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panelExt3.ResumeLayout(false);
            this.panelExt3.PerformLayout();
            this.panelExt2.ResumeLayout(false);
            this.panelExt2.PerformLayout();
            this.panelExt1.ResumeLayout(false);
            this.panelExt1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
