using System;

namespace SolvoRio.SyriTia.XML
{
	/// <summary>
	/// An existing voucher as its caller hands it to an entry screen (EDIT mode): header values,
	/// process/complete state and the parties by code.
	/// </summary>
	public class UnstuffInfo
	{
		public class CodeInfo
		{
			public string code = "";
			public string description = "";
		}

		public string Refno = "";
		public string doc_no = "";
		public string SCN = "";
		public string Remark = "";
		public bool urgent = false;
		public bool bProcessed = false;
		public DateTime ProcessOn = DateTime.MinValue;
		public bool bCompleted = false;
		public DateTime CompletedOn = DateTime.MinValue;
		public bool bUnstuff = false;
		public DateTime UnstuffedOn = DateTime.MinValue;
		public string OldStatus = "";
		public string NewStatus = "";
		public bool Chargeable = false;
		public CodeInfo Contractor = new CodeInfo();
		public CodeInfo Importer = new CodeInfo();
		public CodeInfo ShipAgent = new CodeInfo();
		public CodeInfo AccHolder = new CodeInfo();
		public CodeInfo XtraMvmAccHolder = new CodeInfo();
		public CodeInfo vessel = new CodeInfo();
	}
}
