/*
 * Collects the delegate types the application passes as callbacks, from plain actions with no
 * argument or one string, bool or int, to clip callbacks carrying an IClip and, after a push, its
 * PushClipResult and ServiceException.
 */
using CloudClip.Saas;
using OffieService.Exceptions;

namespace CloudClipApplication.Res
{
    public class Delegates
    {
        public delegate void SimpleAction();
        public delegate void SimpleStringAction(string arg);
        public delegate void SimpleBoolAction(bool arg);
        public delegate void SimpleBool2Action(bool arg1, bool arg2);
        public delegate void SimpleBoolsAction(bool[] arg);
        public delegate void SimpleIntAction(int arg);
        public delegate void SimpleSetClipAction(IClip clip);
        public delegate void SimplePullClipAction(IClip arg, bool returnDirect);
        public delegate void AfterPushClip(IClip clip, PushClipResult result, ServiceException exception);
    }
}
