/*
 * Turns a false condition or a null reference into an AssertionFailed exception with the given
 * message, and otherwise returns true so checks can sit inside expressions.
 */
using System;

namespace CoreFrameworkLibrary
{
    public class AssertionFailed : System.Exception
    {
        public AssertionFailed(string Error)
            : base(Error)
        {
          
        }
    }


    public static class Assertion
    {
        public static bool Check(bool Condition, string ErrorMessage = "")
        {
            if (!Condition)
            {
                throw new AssertionFailed(ErrorMessage);
            }
            return (Condition);
        }

        public static bool Check(object Obj, string ErrorMessage = "")
        {
            return (Check(Obj != null, ErrorMessage));
        }

        public static bool Assigned(object obj, bool raiseexception = false)
        {
            // Null throws only when raiseexception is set, and then with a fixed message;
            // otherwise null just returns false.
            if (raiseexception)
            {
                return (Check(obj != null, "Instance not assigned!"));
            }
            else
                return (obj != null);

        }
    }
}
