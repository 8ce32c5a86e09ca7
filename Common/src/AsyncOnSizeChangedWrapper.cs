/*
 * Defers a control's base size-changed handling by posting it to the control's message queue with
 * BeginInvoke, so it runs after the current message finishes rather than inline. Each of the three
 * control subclasses at the bottom overrides OnSizeChanged and hands its own base implementation
 * to AsyncOnSizeChangedCaller.Call as a delegate. Nothing runs if the control has no window handle
 * yet. A separate diagnostic helper walks a form's control tree, recording each control's depth,
 * the deepest depth below it, and descendants whose type namespace contains a fixed fragment.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System;

namespace ZenmeMex.Common
{
	/// <summary>
	/// Provide support for asyn OnSizeChanged calling in the BaseUserControl or BaseXtraUserControl, 
	/// since their OnSizeChanged methods are final and therefore cannot be overridden.
	/// 
	/// Diganosis of OnSizeChanged events shows that the number of invocation is more than our expectation.
	/// Please refer to Tuning-5238/MGC-1880
	/// Make a base class AsyncOnSizeChangedBaseXtraUserControl for UI content class to contain the async OnSizeChanged function. 
	/// </summary>
	public static class AsyncOnSizeChangedCaller
	{
		public delegate void OnSizeChangedHandler(EventArgs e);

		public static void Call(Control aControl,
							OnSizeChangedHandler aBaseClassHandler,
							EventArgs e)
		{
			// BeginInvoke needs a window handle. Without one the event is dropped, and the base
			// handler never runs for that resize.
			if (aControl.IsHandleCreated)
			{
				// BeginInvoke returns at once and the lambda runs later on the control's UI
				// thread, so the captured e is used after this override has returned.
				aControl.BeginInvoke(new MethodInvoker(() => { CallOnSizeChanged(aBaseClassHandler, e); }));
			}
		}

		private static void CallOnSizeChanged(OnSizeChangedHandler aBaseClassHandler, EventArgs e)
		{
			aBaseClassHandler(e);
		}

		#region OnSizeChanged Diagnosis Helper
		/// <summary>
		/// One node per control, built bottom-up by GetDepth.
		/// </summary>
		private class DepthNode
		{
			public Control Control;
			public int Depth;
			/// <summary>
			/// Starts at the node's own depth and is raised to the largest value among its
			/// children. For Form(0) &gt; Panel(1) &gt; Button(2), the Form ends with 2.
			/// </summary>
			public int DeepestDescendentDepth;
			public List<DepthNode> Childs;
			/// <summary>
			/// When a child matches, only that child is added and its own matches are not merged.
			/// Each branch therefore records only its topmost matching controls.
			/// </summary>
			public List<DepthNode> QuestDescendent;
			public override string ToString()
			{
				return String.Format("Depth: {0}  Deepest:{1}    {2}", Depth, DeepestDescendentDepth, Control);
			}
		}

		public static void DiagnoseDepth(Form mainForm)
		{
			// The tree is built and then discarded, so the walk has no effect beyond the traversal
			// itself.
			GetDepth(mainForm, 0);
		}

		private static DepthNode GetDepth(Control control, int depth)
		{
			var node = new DepthNode();
			node.Control = control;
			node.Depth = depth;
			node.DeepestDescendentDepth = depth;
			if (control.Controls.Count > 0)
			{
				node.Childs = new List<DepthNode>();
				foreach(Control subControl in control.Controls)
				{
					// Recursion depth equals nesting depth, and each child is one level below its
					// parent.
					var subNode = GetDepth(subControl, depth + 1);
					node.Childs.Add(subNode);
					if (subNode.DeepestDescendentDepth > node.DeepestDescendentDepth)
					{
						node.DeepestDescendentDepth = subNode.DeepestDescendentDepth;
					}
					var subControlType = subNode.Control.GetType();
					if (subControlType.Namespace != null && subControlType.Namespace.Contains("Quest."))
					{
						node.QuestDescendent = node.QuestDescendent ?? new List<DepthNode>();
						node.QuestDescendent.Add(subNode);
					}
					else if (subNode.QuestDescendent != null)
					{
						node.QuestDescendent = node.QuestDescendent ?? new List<DepthNode>();
						node.QuestDescendent.AddRange(subNode.QuestDescendent);
					}
				}
			}
			return node;
		}
		#endregion
	}

	public class AsyncOnSizeChangedBaseXtraUserControl : BaseXtraUserControl
	{
		/// <summary>
		/// base.OnSizeChanged is bound to this instance as a delegate, so the deferred call runs
		/// the inherited implementation rather than this override.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			AsyncOnSizeChangedCaller.Call(this, base.OnSizeChanged, e);
		}
	}

	public class AsyncOnSizeChangedBaseUserControlMidLvl : BaseUserControlMidLvl
	{
		protected override void OnSizeChanged(EventArgs e)
		{
			AsyncOnSizeChangedCaller.Call(this, base.OnSizeChanged, e);
		}
	}

	public class AsyncOnSizeChangedPanelControl : PanelControl
	{
		protected override void OnSizeChanged(EventArgs e)
		{
			AsyncOnSizeChangedCaller.Call(this, base.OnSizeChanged, e);
		}
	}
}
