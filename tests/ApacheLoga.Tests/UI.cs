/*
 * Drives Form1 the way a user would, without real input. Private menu handlers are called by
 * reflection. Modal dialogs are answered by a Windows Forms timer, which ticks on the UI thread
 * while the dialog's modal loop pumps messages. Background work is awaited by polling Form1's
 * private task field while pumping messages. In the usual order, Run starts the timer through
 * Answer, the handler opens the dialog, the timer fills the dialog and clicks its AcceptButton,
 * and WaitIdle then waits for the work that the dialog started.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ApacheLoga.Tests
{
    /// <summary>
    /// メニューのコマンドを利用者と同じ順に動かす：ダイアログに入力して OK を押し、バックグラウンドの処理を待つ
    /// </summary>
    static class UI
    {
        /// <summary>
        /// 初期化済みのデータベースでメインウィンドウを開く
        /// </summary>
        public static Form1 OpenMain()
        {
            TestDb.Reset();
            Form1 form = new Form1();
            form.Show();
            Assert.Equal("初期化完了", form.StatusLabel);
            return form;
        }

        /// <summary>
        /// フォームの private なメソッド（メニューのハンドラなど）を呼ぶ
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            // Only private or other non-public instance methods are found; for any other name
            // GetMethod returns null and the call throws.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>
        /// メニューのハンドラを呼び、次に開くダイアログ T に answer で入力して OK ボタンを押し、バックグラウンドの処理の終わりを待つ
        /// </summary>
        public static void Run<T>(Form1 form, string handler, Action<T> answer) where T : Form
        {
            // WaitIdle runs inside Answer, so the timer keeps closing message boxes that the
            // background work shows.
            Answer(answer, () =>
            {
                Call(form, handler, form, EventArgs.Empty);
                WaitIdle(form);
            });
        }

        /// <summary>
        /// run の間に開くダイアログ T に answer で入力して OK ボタンを押す。そのあとに開くメッセージボックスは OK で閉じる。
        /// </summary>
        public static void Answer<T>(Action<T> answer, Action run) where T : Form
        {
            // answered makes sure the dialog is filled only once; message boxes are closed only
            // after that.
            bool answered = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!answered && f is T && f.Visible)
                    {
                        answered = true;
                        answer((T)f);
                        // The dialog must have an AcceptButton; clicking it closes the modal
                        // dialog and lets the handler continue.
                        f.AcceptButton.PerformClick();
                        break;
                    }
                    // A message box is recognised by its type name only; setting its DialogResult
                    // to OK closes it.
                    if (answered && f.Modal && f.GetType().Name.Contains("MessageBox"))
                    {
                        f.DialogResult = DialogResult.OK;
                        break;
                    }
                }
            };
            timer.Start();
            run();
            timer.Stop();
        }

        /// <summary>
        /// 今日のログの検索を始め、それが終わる前にハンドラを呼ぶ。開いたモーダルなウィンドウは閉じ、最初に開いたものの型名を返す
        /// </summary>
        public static string WhileBusy(Form1 form, string handler)
        {
            string shown = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal)
                    {
                        shown = shown ?? f.GetType().Name;
                        f.DialogResult = DialogResult.Cancel;
                        break;
                    }
                }
            };
            // Today's search starts first, so task is busy when the handler runs. The timer
            // cancels every modal window that opens, and only the first type name is kept.
            Call(form, "mnuToday_Click", form, EventArgs.Empty);
            timer.Start();
            Call(form, handler, form, EventArgs.Empty);
            timer.Stop();
            WaitIdle(form);
            return shown;
        }

        /// <summary>
        /// メインウィンドウのバックグラウンドの処理が終わるまで待つ
        /// </summary>
        public static void WaitIdle(Form1 form)
        {
            // The private task field is compared through its text, so work counts as finished only
            // when its value prints as "Idle".
            FieldInfo task = typeof(Form1).GetField("task", BindingFlags.Instance | BindingFlags.NonPublic);
            WaitFor(() => task.GetValue(form).ToString() == "Idle");
        }

        public static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                // Fails after 30 seconds. DoEvents keeps the message loop, and so the timers and
                // background callbacks, running between 20 ms sleeps.
                Assert.True(watch.Elapsed.TotalSeconds < 30, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// 名前で探したコントロールに値を入れる
        /// </summary>
        public static void Set(Control form, string name, object value)
        {
            // Searches all nested children and takes the first match; a missing name throws. value
            // must be of the type the matching branch casts to.
            Control c = form.Controls.Find(name, true)[0];
            if (c is CheckBox) ((CheckBox)c).Checked = (bool)value;
            else if (c is RadioButton) ((RadioButton)c).Checked = (bool)value;
            else if (c is DateTimePicker) ((DateTimePicker)c).Value = (DateTime)value;
            else if (c is NumericUpDown) ((NumericUpDown)c).Value = (int)value;
            else if (c is ComboBox) ((ComboBox)c).SelectedIndex = (int)value;
            else if (c is ListBox) ((ListBox)c).SelectedItem = value;
            else c.Text = (string)value;
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }
    }
}
