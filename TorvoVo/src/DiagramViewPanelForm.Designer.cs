namespace TorvoVo
{
    partial class DiagramViewPanelForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.goProteusDiagramView = new TorvoVo.GraphView();
            this.SuspendLayout();
            // 
            // goProteusDiagramView
            // 
            this.goProteusDiagramView.ArrowMoveLarge = 10F;
            this.goProteusDiagramView.ArrowMoveSmall = 1F;
            this.goProteusDiagramView.BackColor = System.Drawing.Color.White;
            this.goProteusDiagramView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.goProteusDiagramView.DragsRealtime = true;
            this.goProteusDiagramView.Location = new System.Drawing.Point(0, 0);
            this.goProteusDiagramView.Name = "goProteusDiagramView";
            this.goProteusDiagramView.PrintScale = 1F;
            this.goProteusDiagramView.Size = new System.Drawing.Size(600, 400);
            this.goProteusDiagramView.TabIndex = 0;
            // 
            // DiagramViewPanelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.goProteusDiagramView);
            this.Name = "DiagramViewPanelForm";
            this.ResumeLayout(false);
        }

        #endregion

        private TorvoVo.GraphView goProteusDiagramView;
    }
}
