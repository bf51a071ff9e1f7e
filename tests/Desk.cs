using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolvoRio.MSSqlConnect;
using SolvoRio.SyriTia.Utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Operations.Tests
{
	/// <summary>
	/// What the tests share: the connection the start opens, message boxes closed as a user
	/// would close them, and reading rows back through the SQL Server stand-in.
	/// </summary>
	public static class Desk
	{
		static SqlBaseLib main;

		/// <summary>The one connection, opened from App.config as MainForm opens it.</summary>
		public static SqlBaseLib Sql
		{
			get
			{
				if (main == null)
				{
					main = new SqlBaseLib();
					Assert.True(main.OpenSqlConnection(), main.GetErrorMsg);
				}
				return main;
			}
		}

		/// <summary>Runs a query through the stand-in and returns its rows.</summary>
		public static DataTable Rows(string sql)
		{
			DataSet ds = new DataSet();
			Assert.True(Sql.OpenTable("T", sql, ref ds), Sql.GetErrorMsg);
			return ds.Tables["T"];
		}

		public static object Scalar(string sql)
		{
			DataTable t = Rows(sql);
			return t.Rows.Count == 0 ? null : t.Rows[0][0];
		}

		/// <summary>
		/// Runs the action while a timer closes every message box it shows (answering with the
		/// given button), and returns the texts of the boxes that were shown.
		/// </summary>
		public static List<string> Answering(DialogResult answer, Action action)
		{
			List<string> shown = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in new List<Form>(OpenForms()))
				{
					if (!f.GetType().Name.Contains("MessageBox"))
						continue;
					FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
					shown.Add(text != null ? (string)text.GetValue(f) : f.Text);
					f.DialogResult = answer;
					f.Close();
				}
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			return shown;
		}

		public static List<string> Closing(Action action)
		{
			return Answering(DialogResult.OK, action);
		}

		static IEnumerable<Form> OpenForms()
		{
			foreach (Form f in Application.OpenForms)
				yield return f;
		}

		/// <summary>Lets the form's queued events (Load, Shown, layout) run.</summary>
		public static void Pump()
		{
			for (int i = 0; i < 5; i++)
				Application.DoEvents();
		}

		/// <summary>Calls a screen's private handler, as a click on its button does.</summary>
		public static object Call(object target, string method, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			Assert.NotNull(m);
			return m.Invoke(target, args);
		}

		/// <summary>
		/// Picks the row whose first cell is code in the LookUpFrm that open shows (cancelled when
		/// no row holds it).
		/// </summary>
		public static void Pick(string code, Action open)
		{
			Timer t = new Timer { Interval = 100 };
			t.Tick += delegate
			{
				LookUpFrm lk = Application.OpenForms.OfType<LookUpFrm>().FirstOrDefault();
				if (lk == null)
					return;
				t.Stop();
				DataGridView g = Field<DataGridView>(lk, "dbGrid");
				DataGridViewRow r = g.Rows.Cast<DataGridViewRow>().FirstOrDefault(x => x.Cells[0].Value.ToString() == code);
				if (r != null)
					g.CurrentCell = r.Cells[0];
				Field<Button>(lk, r != null ? "btnOK" : "btnCancel").PerformClick();
			};
			t.Start();
			try { open(); }
			finally { t.Dispose(); }
		}

		public static T Field<T>(object target, string name)
		{
			FieldInfo f = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			Assert.NotNull(f);
			return (T)f.GetValue(target);
		}
	}
}
