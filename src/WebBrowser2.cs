/*
 * Adds a NavigateError event to the WinForms WebBrowser. CreateSink connects a private helper to
 * the ActiveX control's DWebBrowserEvents2 connection point alongside the base sink, and
 * DetachSink disconnects it before the base detaches. The helper turns each COM callback into
 * WebBrowserNavigateErrorEventArgs and raises the event on the owning control.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace DSPptBackstageAddIn
{
    [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
    public class WebBrowser2 : System.Windows.Forms.WebBrowser
    {
        private AxHost.ConnectionPointCookie cookie;
        private WebBrowser2EventHelper helper;

        [PermissionSetAttribute(SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void CreateSink()
        {
            // MAKE SURE TO CALL THE BASE or the normal events won't fire
            base.CreateSink();
            helper = new WebBrowser2EventHelper(this);
            // The cookie holds the connection open and is what DetachSink disconnects.
            cookie = new AxHost.ConnectionPointCookie(this.ActiveXInstance, helper, typeof(DWebBrowserEvents2));
        }

        [PermissionSetAttribute(SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void DetachSink()
        {
            if (cookie != null)
            {
                cookie.Disconnect();
                // Cleared so a later DetachSink does not disconnect again.
                cookie = null;
            }

            // MAKE SURE TO CALL THE BASE or the normal events won't fire
            base.DetachSink();
        }

        public event WebBrowserNavigateErrorEventHandler NavigateError;
        protected virtual void OnNavigateError(WebBrowserNavigateErrorEventArgs e)
        {
            if (NavigateError != null)
            {
                NavigateError(this, e);
            }
        }

        private class WebBrowser2EventHelper : StandardOleMarshalObject, DWebBrowserEvents2
        {
            private WebBrowser2 parent;

            public WebBrowser2EventHelper(WebBrowser2 parent)
            {
                this.parent = parent;
            }

            public void NavigateError(object pDisp, ref object url, ref object frame, ref object statusCode, ref bool cancel)
            {
                // url and frame are cast to string and statusCode to int; cancel is copied into
                // the args, so changing Cancel there is not written back to the ref parameter.
                parent.OnNavigateError(new WebBrowserNavigateErrorEventArgs((String) url, (String) frame, (int) statusCode, cancel));
            }
        }
    }
}
