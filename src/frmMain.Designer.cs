namespace ADDTimer
{
  partial class frmMain
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        timerVoice.Dispose();
        timeLeftFont.Dispose();
        startStopButtonFont.Dispose();
        labelFont.Dispose();
        components?.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
      this.SuspendLayout();
      // 
      // frmMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(292, 173);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(300, 200);
      this.Name = "frmMain";
      this.Text = "Timer";
      this.Load += new System.EventHandler(this.frmMain_Load);
      this.SizeChanged += new System.EventHandler(this.frmMain_SizeChanged);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
      this.Resize += new System.EventHandler(this.frmMain_Resize);
      this.ResumeLayout(false);
    }
  }
}
