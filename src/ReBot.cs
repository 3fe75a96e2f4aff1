/*
 * Wraps single WinForms, file, string, threading, hashing and settings operations in static
 * methods that take and return plain objects. Each method casts its arguments to the one type it
 * needs and makes exactly one call, property write or event subscription. Any other type throws
 * InvalidCastException, and a null target usually throws NullReferenceException when the member is
 * reached. NoInlining keeps every helper a real call rather than letting the runtime fold it into
 * its caller. Several helpers are meant to be chained, such as a collection getter followed by its
 * add method. The nested Fixes class writes NotifyIcon tooltip text through reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Management;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ReBot
{
	public partial class ReBot : Form
	{
		/// <summary>
		/// A target that is not a Label fails the cast with InvalidCastException, the same rule
		/// that holds for each helper below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLabelTextAlign(object target, ContentAlignment alignment)
		{
			((Label)target).TextAlign = alignment;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLocation(object target, Point location)
		{
			((Control)target).Location = location;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormattingEnabled(object target, bool value)
		{
			((ListControl)target).FormattingEnabled = value;
		}

		/// <summary>
		/// The items array must cast to object[]: a string[] passes through array covariance, while
		/// an int[] throws InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddComboBoxItems(object target, object items)
		{
			((ComboBox.ObjectCollection)target).AddRange((object[])items);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTag(object target, object tag)
		{
			((Control)target).Tag = tag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFont(object target, object font)
		{
			((Control)target).Font = (Font)font;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCheckAlign(object target, ContentAlignment alignment)
		{
			((CheckBox)target).CheckAlign = alignment;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUseVisualStyleBackColor(object target, bool value)
		{
			((ButtonBase)target).UseVisualStyleBackColor = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAnchor(object target, AnchorStyles anchor)
		{
			((Control)target).Anchor = anchor;
		}

		/// <summary>
		/// The handler must be an EventHandler itself; any other delegate type fails the cast,
		/// while a null handler leaves the subscription list unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddTextChanged(object target, object handler)
		{
			((Control)target).TextChanged += (EventHandler)handler;
		}

		/// <summary>
		/// Passing '\0' turns masking off, so the box shows its text as typed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPasswordChar(object target, char passwordChar)
		{
			((TextBox)target).PasswordChar = passwordChar;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddCheckedChanged(object target, object handler)
		{
			((CheckBox)target).CheckedChanged += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDropDownStyle(object target, ComboBoxStyle style)
		{
			((ComboBox)target).DropDownStyle = style;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellBorderStyle(object target, TableLayoutPanelCellBorderStyle borderStyle)
		{
			((TableLayoutPanel)target).CellBorderStyle = borderStyle;
		}

		/// <summary>
		/// A negative count makes TableLayoutPanel throw ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnCount(object target, int count)
		{
			((TableLayoutPanel)target).ColumnCount = count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnStyles(object target)
		{
			// Returned as object so it can be handed straight to AddColumnStyle, whose cast
			// expects exactly this collection type.
			return ((TableLayoutPanel)target).ColumnStyles;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddColumnStyle(object target, object style)
		{
			// The returned int is the index the new style took within the collection.
			return ((TableLayoutColumnStyleCollection)target).Add((ColumnStyle)style);
		}

		/// <summary>
		/// The target must be what GetTableControls returns; a column or row of -1 lets the panel
		/// pick the next free cell itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToCell(object target, object control, int column, int row)
		{
			((TableLayoutControlCollection)target).Add((Control)control, column, row);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableControls(object target)
		{
			// TableLayoutPanel.Controls is a TableLayoutControlCollection, which is why AddToCell
			// can cast this result back to that type.
			return ((TableLayoutPanel)target).Controls;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowCount(object target, int count)
		{
			((TableLayoutPanel)target).RowCount = count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowStyles(object target)
		{
			// Pairs with AddRowStyle in the same way GetColumnStyles pairs with AddColumnStyle.
			return ((TableLayoutPanel)target).RowStyles;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddRowStyle(object target, object style)
		{
			return ((TableLayoutRowStyleCollection)target).Add((RowStyle)style);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetButtonTextAlign(object target, ContentAlignment alignment)
		{
			((ButtonBase)target).TextAlign = alignment;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboBoxItems(object target)
		{
			return ((ComboBox)target).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetReadOnly(object target, bool value)
		{
			((TextBoxBase)target).ReadOnly = value;
		}

		/// <summary>
		/// The cast is to TextBoxBase, so only text boxes can be given a MouseClick handler here,
		/// although every Control has the event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddMouseClick(object target, object handler)
		{
			((TextBoxBase)target).MouseClick += (MouseEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetImageAlign(object target, ContentAlignment alignment)
		{
			((ButtonBase)target).ImageAlign = alignment;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPickerChecked(object target, bool value)
		{
			((DateTimePicker)target).Checked = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPickerFormat(object target, DateTimePickerFormat format)
		{
			((DateTimePicker)target).Format = format;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPickerCustomFormat(object target, object format)
		{
			((DateTimePicker)target).CustomFormat = (string)format;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetShowUpDown(object target, bool value)
		{
			((DateTimePicker)target).ShowUpDown = value;
		}

		/// <summary>
		/// A value outside the picker's MinDate..MaxDate range throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPickerValue(object target, DateTime value)
		{
			((DateTimePicker)target).Value = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetShowCheckBox(object target, bool value)
		{
			((DateTimePicker)target).ShowCheckBox = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLabelTabStop(object target, bool value)
		{
			((Label)target).TabStop = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddLinkClicked(object target, object handler)
		{
			((LinkLabel)target).LinkClicked += (LinkLabelLinkClickedEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPlaybackStartImage()
		{
			// Typed as object; SetButtonImage casts the result back to Image.
			return Properties.Resources.playback_start;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddClick(object target, object handler)
		{
			((Control)target).Click += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPlaybackStopImage()
		{
			return Properties.Resources.playback_stop;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetButtonImage(object target, object image)
		{
			((ButtonBase)target).Image = (Image)image;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMultiline(object target, bool value)
		{
			((TextBoxBase)target).Multiline = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMaximumSize(object target, Size size)
		{
			((Control)target).MaximumSize = size;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMinimumSize(object target, Size size)
		{
			((Control)target).MinimumSize = size;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMaxLength(object target, int length)
		{
			((TextBoxBase)target).MaxLength = length;
		}

		/// <summary>
		/// A Forms timer raises Tick on the UI thread, so its handlers may touch controls directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTimerEnabled(object target, bool value)
		{
			((System.Windows.Forms.Timer)target).Enabled = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddTick(object target, object handler)
		{
			((System.Windows.Forms.Timer)target).Tick += (EventHandler)handler;
		}

		/// <summary>
		/// The interval is in milliseconds and must be above zero, or ArgumentOutOfRangeException
		/// is thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTimerInterval(object target, int interval)
		{
			((System.Windows.Forms.Timer)target).Interval = interval;
		}

		/// <summary>
		/// DoWork handlers run on a thread-pool thread; they must reach controls through
		/// IsInvokeRequired and InvokeOnControl instead of touching them directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDoWork(object target, object handler)
		{
			((BackgroundWorker)target).DoWork += (DoWorkEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddRunWorkerCompleted(object target, object handler)
		{
			((BackgroundWorker)target).RunWorkerCompleted += (RunWorkerCompletedEventHandler)handler;
		}

		/// <summary>
		/// Without this set to true, a later CancelAsync on the worker throws
		/// InvalidOperationException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkerSupportsCancellation(object target, bool value)
		{
			((BackgroundWorker)target).WorkerSupportsCancellation = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetClientSize(object target, Size size)
		{
			((Form)target).ClientSize = size;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControls(object target)
		{
			return ((Control)target).Controls;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceObject(object target, object name)
		{
			// GetObject returns null when no resource has that name, so callers' casts of the
			// result can pass null on.
			return ((System.Resources.ResourceManager)target).GetObject((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormMargin(object target, Padding margin)
		{
			((Form)target).Margin = margin;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWindowState(object target, FormWindowState state)
		{
			((Form)target).WindowState = state;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddLoad(object target, object handler)
		{
			((Form)target).Load += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddShown(object target, object handler)
		{
			((Form)target).Shown += (EventHandler)handler;
		}

		/// <summary>
		/// Does the same as ResumeFormLayout; true applies any layout held back while it was
		/// suspended.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayout(object target, bool performLayout)
		{
			((Control)target).ResumeLayout(performLayout);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PerformControlLayout(object target)
		{
			((Control)target).PerformLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeFormLayout(object target, bool performLayout)
		{
			((Control)target).ResumeLayout(performLayout);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTrayIconVisible(object target, bool value)
		{
			((NotifyIcon)target).Visible = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HideControl(object target)
		{
			((Control)target).Hide();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAllowWebBrowserDrop(object target, bool value)
		{
			((WebBrowser)target).AllowWebBrowserDrop = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWebBrowserContextMenuEnabled(object target, bool value)
		{
			((WebBrowser)target).IsWebBrowserContextMenuEnabled = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWebBrowserShortcutsEnabled(object target, bool value)
		{
			((WebBrowser)target).WebBrowserShortcutsEnabled = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetScriptErrorsSuppressed(object target, bool value)
		{
			((WebBrowser)target).ScriptErrorsSuppressed = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static FormWindowState GetWindowState(object target)
		{
			return ((Form)target).WindowState;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowControl(object target)
		{
			((Control)target).Show();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceText(object text, object oldValue, object newValue)
		{
			// An empty oldValue throws ArgumentException; for example "a-b-c" with "-" and ""
			// gives "abc".
			return ((string)text).Replace((string)oldValue, (string)newValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddResize(object target, object handler)
		{
			((Control)target).Resize += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExecutingAssembly()
		{
			// Gives the assembly holding this code, whichever assembly the caller lives in.
			return Assembly.GetExecutingAssembly();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMinorVersion(object version)
		{
			return ((Version)version).Minor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Concat(object parts)
		{
			// The argument must cast to string[]; null elements count as empty strings, so { "a",
			// null, "b" } gives "ab".
			return string.Concat((string[])parts);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsSection(object target, object name)
		{
			return ((c.IniFile)target).GetSection((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FileExists(object path)
		{
			// Returns false instead of throwing for a null, empty or malformed path, or one the
			// process may not read.
			return File.Exists((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTrayIcon(object target, object icon)
		{
			((NotifyIcon)target).Icon = (Icon)icon;
		}

		/// <summary>
		/// Throws InvalidOperationException if the worker is still busy with an earlier run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunWorker(object target)
		{
			((BackgroundWorker)target).RunWorkerAsync();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLinks(object target)
		{
			return ((LinkLabel)target).Links;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLink(object target, int index)
		{
			// An index outside the link collection throws ArgumentOutOfRangeException.
			return ((LinkLabel.LinkCollection)target)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLinkData(object target, object data)
		{
			((LinkLabel.Link)target).LinkData = data;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultSettings()
		{
			return j.Settings.Default();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetText(object target)
		{
			return ((Control)target).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlsEnumerator(object collection)
		{
			// Control.ControlCollection derives from ArrangedElementCollection, so a form's
			// Controls passes this cast; walk the result with MoveNext, then GetCurrent.
			return ((System.Windows.Forms.Layout.ArrangedElementCollection)collection).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool TextStartsWith(object text, object prefix)
		{
			// Compares under the current culture rather than ordinally.
			return ((string)text).StartsWith((string)prefix);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetName(object target)
		{
			return ((Control)target).Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Concat(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToUpper(object text)
		{
			// Uppercases by the current culture's rules, so the result can vary with the machine's
			// locale.
			return ((string)text).ToUpper();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Split(object text, object separators)
		{
			// An empty separator array splits on whitespace; "a,b,,c" split on ',' gives four
			// parts, one of them empty.
			return ((string)text).Split((char[])separators);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object OpenSettings(object path)
		{
			return j.Settings.Open((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool TextEquals(object first, object second)
		{
			// Compares by value and ordinally; two nulls are equal, and null differs from "".
			return (string)first == (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetForeColor(object target, Color color)
		{
			((Control)target).ForeColor = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetVisible(object target, bool value)
		{
			((Control)target).Visible = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEnabled(object target, bool value)
		{
			((Control)target).Enabled = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSetting(object target, object key, object value)
		{
			((c.IniFile)target).Set((string)key, (string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveSettings(object target)
		{
			((c.IniFile)target).Save();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExecutablePath()
		{
			// The full path of the running program's executable file.
			return Application.ExecutablePath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBytes(object encoding, object text)
		{
			return ((Encoding)encoding).GetBytes((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Sleep(int milliseconds)
		{
			// Called on the UI thread, this freezes the window for the whole interval.
			Thread.Sleep(milliseconds);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUtf8()
		{
			return Encoding.UTF8;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ComputeHash(object algorithm, object data)
		{
			return ((HashAlgorithm)algorithm).ComputeHash((byte[])data);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrent(object enumerator)
		{
			// Only valid after MoveNext has returned true; before that, or after it returns false,
			// reading Current throws InvalidOperationException.
			return ((System.Collections.IEnumerator)enumerator).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			// The token is passed unchanged to TypeTokens.GetHandle, and its handle is returned as
			// is.
			return u.TypeTokens.GetHandle(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool TextDiffers(object first, object second)
		{
			// The exact negation of TextEquals, so null and "" count as different.
			return (string)first != (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EncryptText(object plainText, object secret)
		{
			return Crypto.EncryptStringAES((string)plainText, (string)secret);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateMd5()
		{
			// Each call makes a new MD5 instance, which should not be shared across threads while
			// hashing.
			return MD5.Create();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMd5Hex(object algorithm, object text)
		{
			return Md5Hex((MD5)algorithm, (string)text);
		}

		/// <summary>
		/// The MD5 of the text's UTF-8 bytes as 32 lowercase hex digits.
		/// </summary>
		internal static string Md5Hex(MD5 md5, string text)
		{
			// BitConverter gives dash-separated uppercase pairs such as "90-01-50-..."; removing
			// the dashes and lowering case turns "abc" into 900150983cd24fb0d6963f7d28e17f72.
			return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSectionSetting(object target, object section, object key, object value)
		{
			((c.IniFile)target).SetInSection((string)section, (string)key, (string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsChecked(object target)
		{
			return ((CheckBox)target).Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsPickerChecked(object target)
		{
			return ((DateTimePicker)target).Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetPickerValue(object target)
		{
			return ((DateTimePicker)target).Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSetting(object target, object key)
		{
			return ((c.IniFile)target).Get((string)key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color ColorFromName(object name)
		{
			// An unknown name gives a color with all four ARGB parts zero and IsKnownColor false,
			// not an exception.
			return Color.FromName((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ToBoolean(object text)
		{
			// Accepts "true" or "false" in any case with surrounding whitespace; null gives false,
			// and any other text throws FormatException.
			return Convert.ToBoolean((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetNow()
		{
			// Local time, so it follows the machine's time zone and daylight-saving changes.
			return DateTime.Now;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveNext(object enumerator)
		{
			return ((System.Collections.IEnumerator)enumerator).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFiles(object path, object pattern)
		{
			// Returns full paths; a missing directory throws DirectoryNotFoundException.
			return Directory.GetFiles((string)path, (string)pattern);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DoEvents()
		{
			// Runs pending window messages, so event handlers can fire inside the caller before
			// this returns.
			Application.DoEvents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteFile(object path)
		{
			// No exception when the file is already gone, but a missing directory still throws
			// DirectoryNotFoundException.
			File.Delete((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object text)
		{
			// Blocks until the modal box closes; with its single OK button the result is
			// DialogResult.OK.
			return MessageBox.Show((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartTimer(object target)
		{
			((System.Windows.Forms.Timer)target).Start();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Trim(object text)
		{
			return ((string)text).Trim();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNewLine()
		{
			// "\r\n" on Windows and "\n" on Unix-like systems.
			return Environment.NewLine;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Concat(object first, object second, object third, object fourth)
		{
			return string.Concat((string)first, (string)second, (string)third, (string)fourth);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTrayIconText(object target, object text)
		{
			// Goes through Fixes so the tooltip can run past NotifyIcon's 63-character setter
			// limit.
			Fixes.SetNotifyIconText((NotifyIcon)target, (string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsInvokeRequired(object target)
		{
			// True when the caller is on a different thread from the one that created the
			// control's handle.
			return ((Control)target).InvokeRequired;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeOnControl(object target, object method, object args)
		{
			// Blocks until the UI thread has run the delegate, and returns what it returned; an
			// exception thrown in the delegate surfaces in the caller.
			return ((Control)target).Invoke((Delegate)method, (object[])args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StopTimer(object target)
		{
			((System.Windows.Forms.Timer)target).Stop();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Format(object format, object arg0, object arg1)
		{
			// For example "{0}:{1}" with 5 and "x" gives "5:x"; an index above 1 throws
			// FormatException.
			return string.Format((string)format, arg0, arg1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAscii()
		{
			// Characters outside 0-127 come out as '?' when this encoding turns text into bytes.
			return Encoding.ASCII;
		}

		/// <summary>
		/// Reaches NotifyIcon's private members by reflection, so it depends on that class's
		/// internal field and method names on each runtime.
		/// </summary>
		internal static class Fixes
		{
			/// <summary>
			/// Sets the tooltip past the 63 characters that NotifyIcon.Text takes, up to the tray's
			/// own limit of 127, and refreshes an icon that is shown.
			/// </summary>
			internal static void SetNotifyIconText(NotifyIcon ni, string text)
			{
				// 127 passes and 128 throws; the check runs before anything is written, so a long
				// text leaves the icon unchanged.
				if (text.Length > 127)
				{
					throw new ArgumentOutOfRangeException("text", "The tray takes at most 127 characters.");
				}
				BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
				// Writing the private field skips the public Text setter and the 63-character
				// check inside it.
				typeof(NotifyIcon).GetField("text", hidden).SetValue(ni, text);
				// .NET Framework knows a shown icon by its added field; Mono has no such field.
				FieldInfo added = typeof(NotifyIcon).GetField("added", hidden);
				// Neither branch redraws an icon that is not in the tray; it picks up the new text
				// once it is shown.
				if (added == null)
				{
					if (ni.Visible)
					{
						// With no "added" field, visibility alone tells whether the tray entry
						// exists and needs refreshing.
						typeof(NotifyIcon).GetMethod("UpdateSystray", hidden).Invoke(ni, null);
					}
				}
				else if ((bool)added.GetValue(ni))
				{
					// Runs only when the icon is already in the tray, and sends the new text to it
					// at once.
					typeof(NotifyIcon).GetMethod("UpdateIcon", hidden).Invoke(ni, new object[] { true });
				}
			}
		}
	}
}
