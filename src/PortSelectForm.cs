/*
 * Shows the names of the given PnP entities in a list box and hands the chosen entity to the
 * caller's callback when the user presses Select or double-clicks an entry. List box positions
 * match m_Ports positions, so the selected index picks the entity directly. After a choice,
 * DialogResult is set to OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Tflash
{
    public class PortSelectForm : Form
    {
        private readonly Action<PnPEntityInfo> m_Action;
        /// <summary>
        /// Indexed in step with lbports items, so its order and count must stay as they were at
        /// Load.
        /// </summary>
        private readonly List<PnPEntityInfo> m_Ports;
        private IContainer components;
        private ListBox lbports;
        private Button btnSelect;

        public PortSelectForm(List<PnPEntityInfo> ports, Action<PnPEntityInfo> Action)
        {
            InitializeComponent();
            this.m_Action = Action;
            this.m_Ports = ports;
        }

        private void PortSelectBox_Load(object sender, EventArgs e)
        {
            this.lbports.Items.Clear();
            foreach (PnPEntityInfo port in this.m_Ports)
            {
                this.lbports.Items.Add(port.Name);
            }
            if (this.lbports.Items.Count > 0)
            {
                // Preselecting the first entry lets Select work at once; with no ports, nothing is
                // selected and Select does nothing.
                this.lbports.SelectedIndex = 0;
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (this.lbports.SelectedIndex == -1 || this.lbports.Items.Count == 0)
            {
                return;
            }
            // The callback runs before DialogResult is set; with a null callback the form still
            // reports OK.
            this.m_Action?.Invoke(this.m_Ports[this.lbports.SelectedIndex]);
            base.DialogResult = DialogResult.OK;
        }

        private void lbports_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click on empty space below the items returns NoMatches and clears the
            // selection instead of choosing.
            if (this.lbports.IndexFromPoint(e.Location) != ListBox.NoMatches)
            {
                if (this.lbports.SelectedIndex == -1 || this.lbports.Items.Count == 0)
                {
                    return;
                }
                this.m_Action?.Invoke(this.m_Ports[this.lbports.SelectedIndex]);
                base.DialogResult = DialogResult.OK;
                return;
            }
            this.lbports.SelectedIndex = -1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PortSelectForm));
            this.lbports = new ListBox();
            this.btnSelect = new Button();
            base.SuspendLayout();
            this.lbports.FormattingEnabled = true;
            this.lbports.ItemHeight = 15;
            this.lbports.Location = new Point(16, 15);
            this.lbports.Margin = new Padding(4);
            this.lbports.Name = "lbports";
            this.lbports.Size = new Size(412, 244);
            this.lbports.TabIndex = 0;
            this.lbports.MouseDoubleClick += new MouseEventHandler(this.lbports_MouseDoubleClick);
            this.btnSelect.Location = new Point(17, 269);
            this.btnSelect.Margin = new Padding(4);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new Size(412, 31);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            base.AutoScaleDimensions = new SizeF(8f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(445, 315);
            base.Controls.Add(this.btnSelect);
            base.Controls.Add(this.lbports);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Margin = new Padding(4);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "PortSelectForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PortsSelectBox";
            base.TopMost = true;
            base.Load += new EventHandler(this.PortSelectBox_Load);
            base.ResumeLayout(false);
        }
    }
}
