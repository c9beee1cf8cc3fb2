/*
 * Small serializer helpers: a byte-sum hash of a Guid, a holder pairing a protobuf MetaType with
 * its Type and id, and a check of a module name's first comma-separated part.
 */
using System;
using System.Reflection;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Runtime.CompilerServices;

namespace ApplicationModel.Serializer
{
    internal static class GuidHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int AddGuid(Guid pisGuid)
        {
            // Each of the 16 bytes adds its value plus one, so results range from 16 to 4096 and
            // different Guids can collide.
            byte[] bArryGuid = pisGuid.ToByteArray();
            int is32Result = 0;
            for (int i = 0; i < bArryGuid.Length; i++)
                is32Result += (int)(bArryGuid[i]) + 1;
            return is32Result;
        }
   }

    internal class TypeInfo
    {
        public MetaType MetaInfo;
        public Type Type;
        public uint UniqueId;
    }

    internal static class RegisteredModules
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsModuleRegistered(string ModuleName)
        {
            string[] Modules = ModuleName.Split(',');
            bool isLiteModule = (Modules.Length > 0) && (Modules[0] == "OrionLiteApi" || Modules[0] == "OrionLiteServer" || Modules[0] == "OrionLiteClient");
            return isLiteModule;
        }
        
    }

}
