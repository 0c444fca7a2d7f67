using System;
using System.Web.UI;

namespace DrameTec.Calendar2
{
	/// <summary>
	/// Registers hidden fields and scripts for a control. When the page holds an ASP.NET AJAX
	/// ScriptManager, the registrations go through it, so they also reach the browser during an
	/// asynchronous (partial-page) postback. Otherwise they go to Page.ClientScript.
	/// </summary>
	internal class ScriptManagerHelper
	{
		/// <summary>
		/// The page's ScriptManager, or null when the page has none.
		/// </summary>
		private ScriptManager scriptManager = null;

		/// <summary>
		/// The page of the control the helper was made for.
		/// </summary>
		private Page page = null;

		/// <summary>
		/// Creates a helper for the page that holds control.
		/// </summary>
		///<param name="control">The control that registers.</param>
		public ScriptManagerHelper(Control control)
		{
			page = control.Page;
			if (page != null)
				scriptManager = ScriptManager.GetCurrent(page);
		}

		#region IsAjax
		/// <summary>
		/// True when the page has a ScriptManager.
		/// </summary>
		public bool IsAjax
		{
			get { return scriptManager != null; }
		}
		#endregion

		#region IsInAsyncCallback
		/// <summary>
		/// True while the page's ScriptManager serves an asynchronous postback.
		/// </summary>
		public bool IsInAsyncCallback
		{
			get { return scriptManager != null && scriptManager.IsInAsyncPostBack; }
		}
		#endregion

		#region Register methods
		/// <summary>
		/// Registers a hidden input that the form writes with its other fields.
		/// </summary>
		///<param name="control">The control that registers the field.</param>
		///<param name="hiddenFieldName">Name and id of the hidden input.</param>
		///<param name="hiddenFieldInitialValue">Its first value.</param>
		public void RegisterHiddenField(Control control, string hiddenFieldName, string hiddenFieldInitialValue)
		{
			if (IsAjax)
				ScriptManager.RegisterHiddenField(control, hiddenFieldName, hiddenFieldInitialValue);
			else
				page.ClientScript.RegisterHiddenField(hiddenFieldName, hiddenFieldInitialValue);
		}

		/// <summary>
		/// Registers a script tag for a web resource embedded in the control's assembly.
		/// </summary>
		///<param name="control">The control whose type names the assembly.</param>
		///<param name="resourceName">The manifest name of the script resource.</param>
		public void RegisterClientScriptResource(Control control, string resourceName)
		{
			if (IsAjax)
				ScriptManager.RegisterClientScriptResource(control, control.GetType(), resourceName);
			else
				page.ClientScript.RegisterClientScriptResource(control.GetType(), resourceName);
		}

		/// <summary>
		/// Registers a script that runs when the page (or the updated part of it) has loaded.
		/// </summary>
		///<param name="control">The control that registers the script.</param>
		///<param name="key">Key that keeps one copy of the script per control.</param>
		///<param name="script">The script.</param>
		///<param name="addScriptTags">True to wrap the script in script tags.</param>
		public void RegisterStartupScript(Control control, string key, string script, bool addScriptTags)
		{
			if (IsAjax)
				ScriptManager.RegisterStartupScript(control, control.GetType(), key, script, addScriptTags);
			else
				page.ClientScript.RegisterStartupScript(control.GetType(), key, script, addScriptTags);
		}
		#endregion
	}
}
