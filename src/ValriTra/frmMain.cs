/*
 * Builds a window whose fill panel holds an output rich text box docked left, a splitter that
 * resizes it, and an input rich text box filling the rest, above an empty 40-pixel strip docked to
 * the bottom.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace ValriTra
{
	/// <summary>
	/// Summary description for frmMain.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RichTextBox rtbOutput;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.RichTextBox rtbInput;
		private System.ComponentModel.Container components = null;

		public frmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The designer container is disposed only on an explicit Dispose, not from the finalizer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.rtbOutput = new System.Windows.Forms.RichTextBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.rtbInput = new System.Windows.Forms.RichTextBox();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 341);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(544, 40);
			this.panel1.TabIndex = 5;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.rtbInput);
			this.panel2.Controls.Add(this.splitter1);
			this.panel2.Controls.Add(this.rtbOutput);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(544, 381);
			this.panel2.TabIndex = 0;
			// 
			// rtbOutput
			// 
			this.rtbOutput.Dock = System.Windows.Forms.DockStyle.Left;
			this.rtbOutput.Location = new System.Drawing.Point(0, 0);
			this.rtbOutput.Name = "rtbOutput";
			this.rtbOutput.Size = new System.Drawing.Size(160, 381);
			this.rtbOutput.TabIndex = 8;
			this.rtbOutput.Text = "";
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(160, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 381);
			this.splitter1.TabIndex = 9;
			this.splitter1.TabStop = false;
			// 
			// rtbInput
			// 
			this.rtbInput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbInput.Location = new System.Drawing.Point(163, 0);
			this.rtbInput.Name = "rtbInput";
			this.rtbInput.Size = new System.Drawing.Size(381, 381);
			this.rtbInput.TabIndex = 10;
			this.rtbInput.Text = "";
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(544, 381);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Name = "frmMain";
			this.Text = "frmMain";
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		[System.STAThread]
		public static void Main(string[] args) 
		{
			Application.Run(new frmMain());
		}
		
	}
}
