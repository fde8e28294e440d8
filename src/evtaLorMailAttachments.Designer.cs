using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace renraVo
{
    public class evtaLorMailAttachments : System.Windows.Forms.Form
    {
        private Microsoft.Office.Interop.Outlook.Attachments theAttachments;
        private System.Collections.ArrayList selectedAttachments;
        private System.Windows.Forms.Button m_bCancel;
        private System.Windows.Forms.Button m_bOK;
        private System.Windows.Forms.ListView attachmentView;
        private System.Windows.Forms.CheckBox m_cMass;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public evtaLorMailAttachments()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.attachmentView = new System.Windows.Forms.ListView();
            this.m_bCancel = new System.Windows.Forms.Button();
            this.m_bOK = new System.Windows.Forms.Button();
            this.m_cMass = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // attachmentView
            // 
            this.attachmentView.CheckBoxes = true;
            this.attachmentView.FullRowSelect = true;
            this.attachmentView.GridLines = true;
            this.attachmentView.Location = new System.Drawing.Point(12, 12);
            this.attachmentView.Name = "attachmentView";
            this.attachmentView.ShowGroups = false;
            this.attachmentView.Size = new System.Drawing.Size(291, 198);
            this.attachmentView.TabIndex = 0;
            this.attachmentView.UseCompatibleStateImageBehavior = false;
            this.attachmentView.View = System.Windows.Forms.View.Details;
            // 
            // m_bCancel
            // 
            this.m_bCancel.Location = new System.Drawing.Point(227, 227);
            this.m_bCancel.Name = "m_bCancel";
            this.m_bCancel.Size = new System.Drawing.Size(75, 23);
            this.m_bCancel.TabIndex = 1;
            this.m_bCancel.Text = "Abbrechen";
            this.m_bCancel.UseVisualStyleBackColor = true;
            this.m_bCancel.Click += new System.EventHandler(this.m_bCancel_Click);
            // 
            // m_bOK
            // 
            this.m_bOK.Location = new System.Drawing.Point(146, 227);
            this.m_bOK.Name = "m_bOK";
            this.m_bOK.Size = new System.Drawing.Size(75, 23);
            this.m_bOK.TabIndex = 2;
            this.m_bOK.Text = "Ok";
            this.m_bOK.UseVisualStyleBackColor = true;
            this.m_bOK.Click += new System.EventHandler(this.m_bOK_Click);
            // 
            // m_cMass
            // 
            this.m_cMass.AutoSize = true;
            this.m_cMass.Location = new System.Drawing.Point(12, 231);
            this.m_cMass.Name = "m_cMass";
            this.m_cMass.Size = new System.Drawing.Size(128, 17);
            this.m_cMass.TabIndex = 3;
            this.m_cMass.Text = "Massenklassifizierung";
            this.m_cMass.UseVisualStyleBackColor = true;
            // 
            // evtaLorMailAttachments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(315, 262);
            this.Controls.Add(this.m_cMass);
            this.Controls.Add(this.m_bOK);
            this.Controls.Add(this.m_bCancel);
            this.Controls.Add(this.attachmentView);
            this.Name = "evtaLorMailAttachments";
            this.Text = "Anhänge archivieren";
            this.Load += new System.EventHandler(this.evtaLorMailAttachments_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public void showItems(Outlook.Attachments attachments)
        {
            System.Collections.ArrayList items = new ArrayList();
            this.theAttachments = attachments;
            this.attachmentView.Columns.Add("Folgende Anhänge archivieren:", -2, HorizontalAlignment.Left);
            for (int c = 0; c < attachments.Count; c++)
            {
                System.Windows.Forms.ListViewItem item = new ListViewItem(attachments[c + 1].FileName, 0);
                if (c == 0) item.Checked = true;
                items.Add(item);
            }
            System.Windows.Forms.ListViewItem[] values = items.ToArray(typeof(System.Windows.Forms.ListViewItem)) as System.Windows.Forms.ListViewItem[];
            this.attachmentView.Items.AddRange(values);
        }

        private void m_bOK_Click(object sender, EventArgs e)
        {
            this.selectedAttachments = new System.Collections.ArrayList();
            for (int c = 0; c < attachmentView.Items.Count; c++)
            {
                if (attachmentView.Items[c].Checked)
                    this.selectedAttachments.Add(theAttachments[c + 1]);
            }
            Close();
        }

        private void m_bCancel_Click(object sender, EventArgs e)
        {
            this.selectedAttachments = null;
            Close();
        }

        public System.Collections.ArrayList getSelectedAttachments()
        {
            return this.selectedAttachments;
        }

        private void evtaLorMailAttachments_Load(object sender, System.EventArgs e)
        {
            this.selectedAttachments = null;
        }

        public bool isMassClassification()
        {
            return this.m_cMass.Checked;
        }
    }
}
