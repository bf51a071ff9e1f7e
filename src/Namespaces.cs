//Namespaces the files name only in using directives; nothing in them is used
namespace SolvoRio.SyriTia.Forms { }
namespace SolvoRio.SyriTia.Accesscls { }
namespace SolvoRio.SyriTia.SqlCls { }
namespace SolvoRio.Common { }
namespace SolvoRio.Report { }
namespace ra.ReportEngine { }
namespace StandardUI.Enumlib { }
