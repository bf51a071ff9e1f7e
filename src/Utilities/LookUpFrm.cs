/*
 * Modal chooser used in three steps: the caller fills ds, calls ShowDialog, then checks bSelected
 * before reading the Get properties. Load binds the first table to a read-only grid that selects
 * one whole row at a time. OK, Enter on the grid and a double-click on a data row all go through
 * SelectRow, which keeps the row and closes the dialog. Cancel or Escape closes with bSelected
 * still false, and every getter then gives "" (GetSize gives 0).
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolvoRio.SyriTia.Utilities
{
	/// <summary>
	/// Pick list over the first table of ds, filled by the caller before ShowDialog. OK, Enter or a
	/// double-click takes the current row: bSelected is then true and the Get... members read that
	/// row by column name (the reference tables' Code, Name, size, ...), Code and Name falling back to
	/// the first and second column.
	/// </summary>
	public class LookUpFrm : System.Windows.Forms.Form
	{
		public DataSet ds = new DataSet();
		public bool bSelected = false;
		private DataRow drSelected = null;

		private System.Windows.Forms.DataGridView dbGrid;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public LookUpFrm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.dbGrid = new System.Windows.Forms.DataGridView();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dbGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// dbGrid
			// 
			this.dbGrid.AllowUserToAddRows = false;
			this.dbGrid.AllowUserToDeleteRows = false;
			this.dbGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dbGrid.Location = new System.Drawing.Point(8, 8);
			this.dbGrid.MultiSelect = false;
			this.dbGrid.Name = "dbGrid";
			this.dbGrid.ReadOnly = true;
			this.dbGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dbGrid.Size = new System.Drawing.Size(576, 320);
			this.dbGrid.TabIndex = 0;
			this.dbGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dbGrid_CellDoubleClick);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(424, 336);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(509, 336);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Cancel";
			// 
			// LookUpFrm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(592, 368);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.dbGrid);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LookUpFrm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Look Up";
			this.Load += new System.EventHandler(this.LookUpFrm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dbGrid)).EndInit();
			this.ResumeLayout(false);
		}

		private void LookUpFrm_Load(object sender, System.EventArgs e)
		{
			// Only Tables[0] is shown; with no table the grid stays empty and nothing can be
			// chosen.
			if (ds != null && ds.Tables.Count > 0)
				dbGrid.DataSource = ds.Tables[0];
		}

		private void SelectRow()
		{
			// With no current row, or a row not bound to a DataRowView, nothing is kept and the
			// dialog stays open.
			if (dbGrid.CurrentRow == null || !(dbGrid.CurrentRow.DataBoundItem is DataRowView))
				return;
			drSelected = ((DataRowView)dbGrid.CurrentRow.DataBoundItem).Row;
			bSelected = true;
			// Setting DialogResult closes the form when it was opened with ShowDialog.
			this.DialogResult = DialogResult.OK;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			SelectRow();
		}

		private void dbGrid_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// RowIndex is -1 for a header double-click, which chooses nothing.
			if (e.RowIndex >= 0)
				SelectRow();
		}

		//Enter takes the current row before the grid moves to the next one
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Enter && dbGrid.Focused)
			{
				SelectRow();
				// Returning true marks Enter as handled, so the grid never gets it.
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		//The chosen row's column, or the column at nPos when the table has no such name (-1: none)
		private string GetVal(string sCol, int nPos)
		{
			if (drSelected == null)
				return "";
			DataColumnCollection cols = drSelected.Table.Columns;
			if (cols.Contains(sCol))
				return drSelected[sCol].ToString().Trim();
			// Example: GetCode on a table without a Code column reads column 0; a position of -1,
			// as GetSize uses, gives "", which Conv2Int turns into 0.
			return (nPos >= 0 && nPos < cols.Count) ? drSelected[nPos].ToString().Trim() : "";
		}

		private string GetDate(string sCol)
		{
			if (drSelected == null || !drSelected.Table.Columns.Contains(sCol))
				return "";
			object val = drSelected[sCol];
			// A DateTime value is shown as day/month/year with 12-hour time and AM/PM; any other
			// value, DBNull included, is returned as trimmed text.
			return (val is DateTime) ? ((DateTime)val).ToString("dd/MM/yyyy hh:mm tt") : val.ToString().Trim();
		}

		public string GetCode { get { return GetVal("Code", 0); } }
		public string GetName { get { return GetVal("Name", 1); } }
		public int GetSize { get { return new Utility().Conv2Int(GetVal("size", -1)); } }
		public string GetCycleNo { get { return GetVal("cycleno", -1); } }
		public string GetLocation { get { return GetVal("Location", -1); } }
		public string GetContStatus { get { return GetVal("Status", -1); } }
		public string GetDocNo { get { return GetVal("doc_no", 0); } }
		public string GetEta { get { return GetDate("ETA"); } }
		public string GetEtd { get { return GetDate("ETD"); } }
		public string GetVesselID { get { return GetVal("vessel_ID", -1); } }
		public string GetShipAgent { get { return GetVal("SA", -1); } }
		//The container lists give the box operator as name
		public string GetOperator { get { return GetVal("name", -1); } }
	}
}
