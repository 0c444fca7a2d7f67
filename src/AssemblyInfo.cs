using System;
using System.Web.UI;

// The calendar types are marked CLS compliant, which the assembly must say too.
[assembly: CLSCompliant(true)]

// The resources that Render names, served through WebResource.axd.
[assembly: WebResource("DrameTec.Calendar2.Resources.oboutCalendar2.min.js", "text/javascript")]
[assembly: WebResource("DrameTec.Calendar2.Resources.arrowUp.gif", "image/gif")]
[assembly: WebResource("DrameTec.Calendar2.Resources.arrowDown.gif", "image/gif")]
