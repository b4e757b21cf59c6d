// Stand-in for Android.App dialogs of Mono.Android: an AlertDialog shows its title, message and buttons as views that can be tapped.
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        public Dialog(Context context) { Context = context; }

        public Context Context { get; }
        /// <summary>The dialog's view tree while it shows.</summary>
        public View ContentView { get; protected set; }
        public bool IsShowing { get; private set; }

        public virtual void Show() { IsShowing = true; ActivityHost.ShowDialog(this); }
        public virtual void Dismiss() { IsShowing = false; ActivityHost.HideDialog(this); }
        /// <summary>
        /// Cancel only dismisses, since no cancel listener can be set here, unlike Android, where
        /// Cancel first notifies the dialog's OnCancelListener.
        /// </summary>
        public virtual void Cancel() { Dismiss(); }
    }

    public class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context) { }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            readonly SortedDictionary<int, KeyValuePair<string, IDialogInterfaceOnClickListener>> buttons = new SortedDictionary<int, KeyValuePair<string, IDialogInterfaceOnClickListener>>();
            string title, message;

            public Builder(Context context) { this.context = context; }

            public virtual Builder SetTitle(string title) { this.title = title; return this; }
            public virtual Builder SetMessage(string message) { this.message = message; return this; }
            /// <summary>Buttons stand left to right: neutral, negative, positive; one of each.</summary>
            public virtual Builder SetNegativeButton(string text, IDialogInterfaceOnClickListener listener) => Button(-2, text, listener);
            public virtual Builder SetNeutralButton(string text, IDialogInterfaceOnClickListener listener) => Button(-3, text, listener);
            public virtual Builder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) => Button(-1, text, listener);

            Builder Button(int which, string text, IDialogInterfaceOnClickListener listener)
            {
                buttons[which] = new KeyValuePair<string, IDialogInterfaceOnClickListener>(text, listener);
                return this;
            }

            /// <summary>A tapped button calls its listener with its DialogInterface value (-1, -2, -3), then dismisses the dialog.</summary>
            public virtual AlertDialog Create()
            {
                var dialog = new AlertDialog(context);
                var root = new LinearLayout(context) { Orientation = Orientation.Vertical };
                if (title != null) root.AddView(new TextView(context) { Text = title });
                if (message != null) root.AddView(new TextView(context) { Text = message });
                var row = new LinearLayout(context) { Orientation = Orientation.Horizontal };
                foreach (var b in buttons)
                {
                    int which = b.Key;
                    var listener = b.Value.Value;
                    var button = new Button(context) { Text = b.Value.Key };
                    button.Click += (s, e) => { listener?.OnClick(dialog, which); dialog.Dismiss(); };
                    row.AddView(button);
                }
                root.AddView(row);
                dialog.ContentView = root;
                return dialog;
            }
        }
    }
}
