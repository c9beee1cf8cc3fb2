/*
 * Specializes the core message handler types to ushort message codes, so API handlers are
 * registered and looked up by their two-byte code.
 */
using CoreFrameworkLibrary;
using CoreFrameworkLibrary.Interfaces;
namespace APILibrary
{
    public class APIMessageHandler:MessageHandler< ushort>
    {
        public APIMessageHandler()
            : base()
        {

        }
    }

    public  abstract class APIMessageHandlerItem:MessageHandlerItem<ushort>
    {
        public APIMessageHandlerItem(ushort APICode)
            : base(null, APICode)
        {

        }
    }
}
