/*
 * Drives the shared user-interface controls with no one at the keyboard: a value text box fed
 * typed text through a subclass, a combo box bound to an enum setting, progress and error dialogs,
 * message boxes and saved window positions. Modal dialogs are answered by a background thread that
 * polls the open forms and invokes a callback on the found form's own thread. That thread has to
 * be started before the blocking call that shows the dialog. AllText flattens a form's text, so
 * the error details can be found wherever the form lays them out.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Base;
using TelbeRen.ValiFrame.UserInterface;
using Xunit;

namespace Tests
{
	public class UserInterfaceTests
	{
		public enum Mode { A, B, C }

		/// <summary>
		/// The subclass only gives access to the protected OnKeyDown and OnLeave handlers, to
		/// simulate confirming by Enter or by leaving the box.
		/// </summary>
		private class Box : VFValueTextBox
		{
			public void Type(string text, bool pressEnter)
			{
				Text = text;
				if (pressEnter)
				{
					OnKeyDown(new KeyEventArgs(Keys.Enter));
				}
				else
				{
					// Leaving the box is the other way to commit; the theory below shows it is
					// ignored when EnterToConfirm is set.
					OnLeave(EventArgs.Empty);
				}
			}
		}

		/// <summary>Runs <paramref name="action"/> on the UI thread of the first open form that <paramref name="match"/> finds.</summary>
		private static Thread OnOpenForm(Func<Form, bool> match, Action<Form> action)
		{
			Thread thread = new Thread(() =>
			{
				// Polls every 20 ms for up to 10 seconds. If no form matches, the thread ends
				// without acting.
				for (DateTime end = DateTime.Now.AddSeconds(10); DateTime.Now < end; Thread.Sleep(20))
				{
					// ToArray copies the collection first, because forms opening or closing on the
					// UI thread can change OpenForms during the search.
					Form form = Application.OpenForms.OfType<Form>().ToArray().FirstOrDefault(match);
					// InvokeRequired is true only off the form's thread and once its handle
					// exists, so Invoke runs action on the UI thread and waits for it to finish.
					if (form != null && form.IsHandleCreated && form.Visible && form.InvokeRequired)
					{
						form.Invoke(new MethodInvoker(() => action(form)));
						return;
					}
				}
			});
			// Background, so a thread that is still polling does not keep the test process alive.
			thread.IsBackground = true;
			thread.Start();
			return thread;
		}

		private static string AllText(Control control)
		{
			// Recursive: each control's text followed by the text of all its descendants,
			// separated by newlines.
			return control.Text + "\n" + string.Join("\n", control.Controls.Cast<Control>().Select(AllText));
		}

		[Fact]
		public void TextBoxShowsTheValueSetByCode()
		{
			// ShowRoundedNumbers rounds the display, for example 0.123456 V to 123 mV.
			var box = new Box { ShowRoundedNumbers = true };
			box.Value = new VFValue(0.2, UnitType.Volt, false);
			Assert.Equal("200 mV", box.Text);
			// Setting Value on the VFValue itself updates the text, so the box follows changes
			// made through the value object, not only new assignments to box.Value.
			box.Value.Value = 0.123456;
			Assert.Equal("123 mV", box.Text);

			box.Value = new VFValue(8e9, UnitType.bps, false);
			Assert.Equal("8 Gbps", box.Text);
			box.Value.Value = 16e9;
			Assert.Equal("16 Gbps", box.Text);
		}

		/// <summary>
		/// Columns: EnterToConfirm, typed text, Enter pressed, resulting value, event raised. Row 4
		/// shows that leaving without Enter keeps 0.2 when Enter is required, and row 2 shows that
		/// leaving commits when it is not. Text that does not parse, or that has another unit,
		/// keeps 0.2 and raises nothing.
		/// </summary>
		[Theory]
		[InlineData(true, "250m", true, 0.25, true)]
		[InlineData(false, "250 mV", false, 0.25, true)]
		[InlineData(false, "0.25", true, 0.25, true)]
		[InlineData(true, "250 mV", false, 0.2, false)]
		[InlineData(false, "abc", true, 0.2, false)]
		[InlineData(false, "5 Hz", false, 0.2, false)]
		public void TextBoxTakesTheConfirmedEntry(bool enterToConfirm, string typed, bool pressEnter, double expected, bool entered)
		{
			var box = new Box { EnterToConfirm = enterToConfirm, Value = new VFValue(0.2, UnitType.Volt, false) };
			double? valueWhenEntered = null;
			// Captures the value at the moment the event fires, to prove the value is already
			// updated by then.
			box.ValueEntered += (s, e) => valueWhenEntered = box.Value.Value;

			box.Type(typed, pressEnter);

			Assert.Equal(expected, box.Value.Value, 9);
			Assert.Equal(entered ? expected : (double?)null, valueWhenEntered);
			// After any attempt the text is reformatted from the value, so rejected input is
			// replaced.
			Assert.Equal(box.Value.ToFormattedNumberString(), box.Text);
		}

		[Fact]
		public void EnterOnRoundedTextKeepsTheExactValue()
		{
			var box = new Box { EnterToConfirm = true, ShowRoundedNumbers = true, Value = new VFValue(0.123456, UnitType.Volt, false) };
			bool entered = false;
			box.ValueEntered += (s, e) => entered = true;

			// Typing back the rounded 123 mV unchanged must not turn 0.123456 into 0.123, yet it
			// still counts as an entry.
			box.Type(box.Text, true);

			Assert.True(entered);
			Assert.Equal(0.123456, box.Value.Value);
		}

		[Fact]
		public void ComboBoxIsBoundBothWays()
		{
			using (var form = new Form())
			{
				var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
				form.Controls.Add(combo);
				// The form is shown because combo.Visible reports false while its parent is
				// hidden, which would defeat the visibility checks at the end.
				form.Show();
				var mode = new VFEnum<Mode>("Mode", Mode.B);
				int changes = 0;
				mode.ValueChanged += (s, e) => changes++;
				VFBindingFactory.Bind(combo, mode);
				Assert.Equal(new object[] { Mode.A, Mode.B, Mode.C }, combo.Items.Cast<object>());
				Assert.Equal(Mode.B, combo.SelectedItem);

				// Selecting by index writes through to the setting and raises ValueChanged once.
				combo.SelectedIndex = 2;
				Assert.Equal(Mode.C, mode.Value);
				Assert.Equal(1, changes);
				mode.Value = Mode.A;
				Assert.Equal(Mode.A, combo.SelectedItem);

				// Hiding the current value A clears the selection but leaves the setting at A.
				// When A is visible again it is selected, and the count of 2 shows that only the
				// combo change and the code assignment raised ValueChanged.
				mode.SetVisibleEnumValues(new[] { Mode.B, Mode.C });
				Assert.Equal(new object[] { Mode.B, Mode.C }, combo.Items.Cast<object>());
				Assert.Equal(-1, combo.SelectedIndex);
				mode.SetVisibleEnumValues(new[] { Mode.C, Mode.A });
				Assert.Equal(Mode.A, combo.SelectedItem);
				Assert.Equal(Mode.A, mode.Value);
				Assert.Equal(2, changes);

				// Access rights drive the control's visibility.
				mode.AccessRights.SetValues(VFAccessRights.NotVisible);
				Assert.False(combo.Visible);
				mode.AccessRights.SetValues(VFAccessRights.Editable);
				Assert.True(combo.Visible);
			}
		}

		[Fact]
		public void ProgressDialogRunsAnAbortableTask()
		{
			var dialog = new ProgressDialog();
			var label = dialog.Controls.OfType<Label>().Single();
			var abort = dialog.Controls.OfType<Button>().Single();
			string shownText = null;
			bool abortedBefore = true, abortedAfter = false, onWorker = false;

			// The delegate runs on a worker thread, and the call returns only after it finishes,
			// with the dialog hidden.
			dialog.RunAbortableTask("Starting", () =>
			{
				onWorker = dialog.InvokeRequired;
				abortedBefore = dialog.AbortButtonClicked();
				dialog.UpdateLabel("Working");
				// The label belongs to the UI thread, so it is read through Invoke. Clicking Abort
				// there makes AbortButtonClicked return true for the worker afterwards.
				dialog.Invoke(new MethodInvoker(() =>
				{
					shownText = label.Text;
					abort.PerformClick();
				}));
				abortedAfter = dialog.AbortButtonClicked();
			});

			Assert.True(onWorker);
			Assert.Equal("Working", shownText);
			Assert.False(abortedBefore);
			Assert.True(abortedAfter);
			Assert.False(dialog.Visible);
		}

		[Fact]
		public void ProgressDialogThrowsTheTasksExceptionAfterClosing()
		{
			var dialog = new ProgressDialog();
			var error = new InvalidOperationException("task failed");

			// The task's exception is rethrown as the same instance, not wrapped, after the dialog
			// has closed.
			var thrown = Assert.Throws<InvalidOperationException>(() => dialog.RunTask("Working", () => throw error));

			Assert.Same(error, thrown);
			Assert.False(dialog.Visible);
		}

		[Fact]
		public void ErrorDialogFromAWorkerShowsTheDetailsOnTheOwnersThread()
		{
			Exception error;
			try
			{
				// Thrown and caught so the exception gets a stack trace with this method's name,
				// which the dialog must show.
				throw new InvalidOperationException("outer problem", new ArgumentException("inner problem"));
			}
			catch (Exception ex)
			{
				error = ex;
			}
			string text = null;
			int dialogThread = 0;
			// Started before the dialog exists; it matches only an owned form titled Failure.
			OnOpenForm(f => f.Owner != null && f.Text == "Failure", f =>
			{
				text = AllText(f);
				dialogThread = Thread.CurrentThread.ManagedThreadId;
				f.Close();
			});
			using (var owner = new Form())
			{
				owner.Show();
				// ShowError is called from a worker thread, so the dialog has to be marshalled to
				// the owner's thread, which is this test thread.
				var worker = new Thread(() => ErrorDialog.ShowError(owner, "Failure", "Could not apply.", error));
				worker.Start();
				// The test thread pumps messages so the marshalled dialog can open and run here,
				// for up to 15 seconds while the worker lives.
				for (DateTime end = DateTime.Now.AddSeconds(15); worker.IsAlive && DateTime.Now < end; Thread.Sleep(5))
				{
					Application.DoEvents();
				}
			}

			// The callback runs on the dialog's own thread through Invoke, so its id must equal
			// the test thread's id.
			Assert.Equal(Thread.CurrentThread.ManagedThreadId, dialogThread);
			// The caller's text, both exception types and messages, and the stack trace must all
			// appear.
			foreach (string part in new[] { "Could not apply.", "System.InvalidOperationException", "outer problem", "System.ArgumentException", "inner problem", nameof(ErrorDialogFromAWorkerShowsTheDetailsOnTheOwnersThread) })
			{
				Assert.Contains(part, text);
			}
		}

		[Theory]
		[InlineData(UserInteraction.OptionsE.OKCancel, "Cancel", UserInteraction.ResultE.Cancel)]
		[InlineData(UserInteraction.OptionsE.OKCancel, "OK", UserInteraction.ResultE.OK)]
		public void MessageReturnsTheUsersAnswer(UserInteraction.OptionsE options, string button, UserInteraction.ResultE expected)
		{
			// Clicks the button whose text is the answer once the message box with this title is
			// open.
			OnOpenForm(f => f.Text == "Question", f => f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick());

			var result = new VisualUserInteraction().ShowMessage("Go on?", "Question", options, UserInteraction.IconE.Warning);

			Assert.Equal(expected, result);
		}

		/// <summary>
		/// (0,0) lies on the primary screen and is restored; (-30000,-30000) lies off every screen,
		/// so the start position and location are left alone.
		/// </summary>
		[Theory]
		[InlineData(0, 0, true)]
		[InlineData(-30000, -30000, false)]
		public void FormGoesToASavedLocationOnAScreen(int x, int y, bool restored)
		{
			using (var form = new Form())
			{
				FormStartPosition before = form.StartPosition;
				WindowStartupPosition.RestoreFormPosition(form, new Point(x, y));
				Assert.Equal(restored ? FormStartPosition.Manual : before, form.StartPosition);
				Assert.Equal(restored, form.Location == new Point(x, y));
			}
		}
	}
}
