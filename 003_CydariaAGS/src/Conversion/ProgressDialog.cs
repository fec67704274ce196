/*
 * A fixed-size progress window with a message label, a progress bar and a disabled Cancel button.
 * Its three setters can be called from any thread. When called off the form's UI thread, each
 * setter re-posts itself with BeginInvoke, so the caller returns before the update is applied. The
 * form has no control box and shows a wait cursor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cydaria.AGS.Conversion
{
    public class ProgressDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private Label _lblMessage;
        private ProgressBar _progressBar;
        private Button btnCancel;

        public ProgressDialog()
        {
            InitializeComponent();
        }

        public void SetMaximum(int value)
        {
            // Calls queued this way run in posting order, so raising the maximum and then setting
            // a larger value still works.
            if (this.InvokeRequired)
            {
                Action<int> d = new Action<int>(SetMaximum);
                this.BeginInvoke(d, new object[] { value });
            }
            else
            {
                // A zero or negative maximum is ignored, so the bar keeps its previous maximum.
                if (value > 0)
                {
                    if (_progressBar.Maximum != value)
                        _progressBar.Maximum = value;
                }
            }
        }

        public void SetValue(int value)
        {
            if (this.InvokeRequired)
            {
                Action<int> d = new Action<int>(SetValue);
                this.BeginInvoke(d, new object[] { value });
            }
            else
            {
                // Values above the current maximum are dropped, not clamped. For example, with
                // maximum 50, SetValue(60) leaves the bar unchanged.
                if (value <= _progressBar.Maximum)
                    _progressBar.Value = value;
            }
        }

        public void SetMessage(string message)
        {
            if (this.InvokeRequired)
            {
                Action<string> d = new Action<string>(SetMessage);
                this.BeginInvoke(d, new object[] { message });
            }
            else
            {
                // A null message keeps the previous text.
                if (message != null)
                    _lblMessage.Text = message;
            }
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
            this._lblMessage = new System.Windows.Forms.Label();
            this._progressBar = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _lblMessage
            // 
            this._lblMessage.AutoSize = true;
            this._lblMessage.Location = new System.Drawing.Point(14, 16);
            this._lblMessage.Name = "lblMessage";
            this._lblMessage.Size = new System.Drawing.Size(0, 13);
            this._lblMessage.TabIndex = 0;
            // 
            // _progressBar
            // 
            this._progressBar.Location = new System.Drawing.Point(17, 40);
            this._progressBar.MarqueeAnimationSpeed = 25;
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(280, 15);
            this._progressBar.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(222, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 107);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this._progressBar);
            this.Controls.Add(this._lblMessage);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " ";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
