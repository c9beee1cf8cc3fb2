/*
 * Builds a protobuf-net type model for T and for the classes in registered, loaded assemblies that
 * derive from it, then turns T instances into framed byte packets and back. The constructor
 * registers T and scans the assemblies. Each qualifying type goes through AddTypesAndProperties,
 * which registers its base, links the type as a subtype under a tag built from its Guid attribute
 * and numbers its members, handing value-type members to InternalAddType. A name-keyed dictionary
 * stops repeat registration during this build and is emptied afterwards. SerializeData and
 * DeSerializeData share the model and put a TMessageHeader-sized prefix before the protobuf body.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using CoreFrameworkLibrary;
using CoreFrameworkLibrary.Interfaces;

using ProtoBuf;
using ProtoBuf.Meta;

namespace ApplicationModel.Serializer
{
    public class DataSerializer<T> : CoreClass where T : class  
    {
        /// <summary>
        /// Maps Type.Name, without namespace, to each registered type's model entry and next member
        /// number. A second type with the same short name counts as already present and is skipped.
        /// </summary>
        System.Collections.Generic.Dictionary<string, TypeInfo> BufferToSerializable;

        RuntimeTypeModel mSerializer;

        Type TFullClass;

        #region Busqueda de tipo en assembly

        /// <summary>
        /// Accepts a type only if every public property has both a public getter and a public
        /// setter, and T is among its base types. T itself fails because the walk starts at its
        /// base. Example: for C : B : T the walk visits B, then T, and returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool IsThisTypeForSerialize(Type typeAssembly)
        {
            bool lab_MethodResult = true;
            Boolean lab_Inherit = false;

            // GetGetMethod and GetSetMethod with no argument return null for non-public accessors,
            // so one private setter rejects the whole type.
            PropertyInfo[] m_propertyInfo = typeAssembly.GetProperties();
            for(int interX = 0; interX < m_propertyInfo.Length; interX++)
            {
                //Sin get o set, no se serializa
                if (m_propertyInfo[interX].GetGetMethod() == null || m_propertyInfo[interX].GetSetMethod() == null)
                {
                    lab_MethodResult = false;
                    break;
                }
            }

            if (lab_MethodResult)
            {
                Type tBaseType = typeAssembly.BaseType;

                for (; tBaseType != null; tBaseType = tBaseType.BaseType)
                {
                    if (tBaseType == TFullClass)
                    {
                        lab_Inherit = true;
                        break;
                    }
                }
            }

            return lab_MethodResult && lab_Inherit;
        }

        /// <summary>
        /// Scans only the assemblies already loaded when the serializer is constructed, and within
        /// them only those accepted by IsModuleRegistered.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ReadAssembly()
        {
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

            //Recorre la relacion de assemblies cargadas
            for (int interCount = 0; interCount < assemblies.Length; interCount++)
            {
                Assembly Assembly = assemblies[interCount];

                if (RegisteredModules.IsModuleRegistered(Assembly.FullName))
                {
                    //Busca los tipos del assembly actual
                    Type[] arrTypes = Assembly.GetTypes();
                    for (int tyCount = 0; tyCount < arrTypes.Length; tyCount++)
                    {
                        //Si la clase cumple (comprueba si es para serializar) con los requisitos los añade
                        if (IsThisTypeForSerialize(arrTypes[tyCount]))
                        {
                            System.Object[] classAttrs = arrTypes[tyCount].GetCustomAttributes(typeof(GuidAttribute), true);
                            if (classAttrs.Length > 0)
                            {
                                AddTypesAndProperties(arrTypes[tyCount], Guid.Parse(((GuidAttribute)classAttrs[0]).Value));
                            }
                            else
                            {
                                // A qualifying type without GuidAttribute, or with a malformed
                                // Guid string, aborts the whole scan. InitializeSerializer logs
                                // the error and keeps only the types added before it.
                                throw new NotImplementedException("Class must have implemented Guid: " + arrTypes[tyCount].FullName);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void AddTypesAndProperties(Type type, Guid pisTypeGuid = new Guid())
        {
            // Does nothing for T, for any type already registered and for any type that fails
            // IsThisTypeForSerialize.
            if (!BufferToSerializable.ContainsKey(type.Name))
            {
                if (IsThisTypeForSerialize(type))
                {
                    MetaType stSerializeType;
                    TypeInfo RuntimeObject;

                    //Agrega el objeto
                    stSerializeType = mSerializer.Add(type, false);
                    RuntimeObject = new TypeInfo();
                    RuntimeObject.Type = type;
                    RuntimeObject.MetaInfo = stSerializeType;
                    // UniqueId is the next protobuf field number for this type, starting at 1
                    // because field numbers must be positive.
                    RuntimeObject.UniqueId = 1;

                    // The entry is stored before any recursion, so a member whose type leads back
                    // here finds it and stops.
                    BufferToSerializable.Add(type.Name, RuntimeObject);

                    #region Registra la clase base si esta no esta registrada

                    //Recorrido de las clases derivadas (Herencia)
                    if (Assertion.Assigned(type.BaseType, false) && !BufferToSerializable.ContainsKey(type.BaseType.Name))
                    {
                        System.Object[] classAttrs = type.BaseType.GetCustomAttributes(typeof(GuidAttribute), true);
                        if (classAttrs.Length > 0)
                        {
                            AddTypesAndProperties(type.BaseType, Guid.Parse(((GuidAttribute)classAttrs[0]).Value));
                        }
                        else
                        {
                            AddTypesAndProperties(type.BaseType);
                        }
                    }

                    #endregion

                    //Agrega las subclases
                    TypeInfo BaseType = BufferToSerializable[type.BaseType.Name];

                    // The base lookup just above needs an entry for the direct base. T has one
                    // from InitializeSerializer and other bases get one from the recursion, but a
                    // base that fails IsThisTypeForSerialize has none, and the indexer then throws
                    // KeyNotFoundException. An empty Guid throws here after the type is already in
                    // the model.
                    if (pisTypeGuid == Guid.Empty)
                        throw new NotImplementedException("Class must have implemented Guid: " + type.FullName);

                    // The subtype hangs off its direct base, not T, so the model mirrors the full
                    // chain.
                    BaseType.MetaInfo.AddSubType(GuidHelper.AddGuid(pisTypeGuid), type);

                    //Recorre y agrega las propiedades 
                    PropertyInfo[] arrPropertyInfo = type.GetProperties();
                    // Properties take field numbers 1, 2, … in reflection order, and fields
                    // continue after them. Two properties and one field give 1, 2 and 3. Both ends
                    // of a message must build the model from the same types to agree on these
                    // numbers.
                    for (int pyCount = 0; pyCount < arrPropertyInfo.Length; pyCount++)
                    {
                        // Known member types are not revisited, but the member is still numbered.
                        // Reference types not derived from T, such as string, are numbered without
                        // registering their type.
                        if (!BufferToSerializable.ContainsKey(arrPropertyInfo[pyCount].PropertyType.Name))
                        {
                            if (arrPropertyInfo[pyCount].PropertyType.IsSubclassOf(TFullClass))
                            {
                                System.Object[] classAttrs = arrPropertyInfo[pyCount].PropertyType.GetCustomAttributes(typeof(GuidAttribute), true);
                                if (classAttrs.Length > 0)
                                {
                                    AddTypesAndProperties(arrPropertyInfo[pyCount].PropertyType, Guid.Parse(((GuidAttribute)classAttrs[0]).Value));
                                }
                                else
                                {
                                    throw new NotImplementedException("Class must have implemented Guid: " + arrPropertyInfo[pyCount].PropertyType.FullName);
                                }
                            }
                            else if (arrPropertyInfo[pyCount].PropertyType.IsValueType)
                            {
                                InternalAddType(arrPropertyInfo[pyCount].PropertyType);
                            }
                        }

                        RuntimeObject.MetaInfo.Add((int)RuntimeObject.UniqueId, arrPropertyInfo[pyCount].Name);
                        RuntimeObject.UniqueId++;
                    }

                    //Recorre y agrega las variables (Atributos)
                    FieldInfo[] arrFieldInfo = type.GetFields();
                    // GetFields with no argument returns public static fields as well, and these
                    // are numbered like instance fields.
                    for (int pyCount = 0; pyCount < arrFieldInfo.Length; pyCount++)
                    {
                        if (!BufferToSerializable.ContainsKey(arrFieldInfo[pyCount].FieldType.Name))
                        {
                            if (arrFieldInfo[pyCount].FieldType.IsSubclassOf(TFullClass))
                            {
                                System.Object[] classAttrs = arrFieldInfo[pyCount].FieldType.GetCustomAttributes(typeof(GuidAttribute), true);
                                if (classAttrs.Length > 0)
                                {
                                    AddTypesAndProperties(arrFieldInfo[pyCount].FieldType, Guid.Parse(((GuidAttribute)classAttrs[0]).Value));
                                }
                                else
                                {
                                    // Without a Guid, the recursive call registers the field type
                                    // and then throws at its Guid check.
                                    AddTypesAndProperties(arrFieldInfo[pyCount].FieldType);
                                }
                            }
                            else if(arrFieldInfo[pyCount].FieldType.IsValueType)
                            {
                                InternalAddType(arrFieldInfo[pyCount].FieldType);
                            }
                        }

                        RuntimeObject.MetaInfo.Add((int)RuntimeObject.UniqueId, arrFieldInfo[pyCount].Name);
                        RuntimeObject.UniqueId++;
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void InternalAddType(Type type)
        {
            // The empty catch swallows any exception, including the static-field one below.
            // Whatever was added before it stays, and the fields remaining in the type being
            // registered at that point go unnumbered.
            try
            {
                if (!BufferToSerializable.ContainsKey(type.Name))
                {
                    MetaType metaType = mSerializer.Add(type, true);

                    TypeInfo Runtime_object = new TypeInfo();
                    Runtime_object.MetaInfo = metaType;
                    Runtime_object.Type = type;
                    Runtime_object.UniqueId = 1;

                    BufferToSerializable.Add(type.Name, Runtime_object);

                    FieldInfo[] arrPropertys = type.GetFields();

                    for (int i = 0; i < arrPropertys.Length; i++)
                    {
                        if (arrPropertys[i].FieldType.IsValueType)
                        {
                            InternalAddType(arrPropertys[i].FieldType);
                        }

                        // A static value-type field's type has already been registered by the
                        // recursion above before this throws.
                        if (arrPropertys[i].IsStatic)
                            throw new NotSupportedException("Class no implement static: " + type.Name);

                        metaType.AddField((int)(Runtime_object.UniqueId), arrPropertys[i].Name);
                        Runtime_object.UniqueId++;
                    }
                }
            }
            catch { }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void InitializeSerializer()
        {
            mSerializer = RuntimeTypeModel.Create();
            // Zero-valued members count as defaults under this setting.
            mSerializer.UseImplicitZeroDefaults = true;

            // T is registered first so every derived type's base lookup ends at an entry.
            MetaType metaType = mSerializer.Add(TFullClass, false);

            //Registra la clase generica
            BufferToSerializable.Add(TFullClass.Name, new TypeInfo
                                   {
                                       MetaInfo = metaType,
                                       Type = TFullClass,
                                       UniqueId = 1,
                                   });
            try
            {
                ReadAssembly();
            }
            catch (Exception error)
            {
                Logger.WriteLog(error.Message, LogType.Exception);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataSerializer() : base(null, null)
        {
            BufferToSerializable = new Dictionary<string, TypeInfo>();
            TFullClass = typeof(T);

            InitializeSerializer();

            mSerializer.Compile();
            // The dictionary is only needed while building.
            BufferToSerializable.Clear();
        }

        /// <summary>
        /// Logs and returns null on any failure, including a null buffer or one shorter than the
        /// header.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public T DeSerializeData(byte[] piarBuffer)
        {
            MemoryStream ioStream;
            APILibrary.TMessageHeader OMensajeHeader;

            try
            {
                OMensajeHeader = new APILibrary.TMessageHeader();
                using (ioStream = new MemoryStream())
                {
                    ioStream.Seek(0, SeekOrigin.Begin);
                    // Skips the first Marshal.SizeOf(TMessageHeader) bytes. If the header marshals
                    // to 8 bytes and the buffer holds 20, then 12 bytes from offset 8 are copied.
                    // A 5-byte buffer gives a negative count, and Write throws.
                    ioStream.Write(piarBuffer, Marshal.SizeOf(OMensajeHeader), piarBuffer.Length - Marshal.SizeOf(OMensajeHeader));
                    // Rewinding is required, otherwise Deserialize starts at the end of the
                    // stream.
                    ioStream.Seek(0, SeekOrigin.Begin);
                        
                    return (T)mSerializer.Deserialize(ioStream, null, TFullClass);
                }
            }
            catch (Exception GeneralError)
            {
                Logger.WriteLog(ToString() + " - " + GeneralError.Message, LogType.Exception);
            }
            return null;
        }

        /// <summary>
        /// The inverse of DeSerializeData: a TMessageHeader whose MessageLength is the whole
        /// packet's length, then the protobuf body.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] SerializeData(T piclData)
        {
            APILibrary.TMessageHeader OMensajeHeader = new APILibrary.TMessageHeader();
            int HeaderSize = Marshal.SizeOf(OMensajeHeader);
            using (MemoryStream ioStream = new MemoryStream())
            {
                // Seeking past the end of an empty MemoryStream leaves a gap that the first write
                // fills with zeros, reserving room for the header.
                ioStream.Seek(HeaderSize, SeekOrigin.Begin);
                mSerializer.Serialize(ioStream, piclData);
                // Length includes the header gap: an 8-byte header and a 12-byte body give
                // MessageLength 20. Unlike DeSerializeData, exceptions propagate.
                OMensajeHeader.MessageLength = (int)ioStream.Length;
                byte[] Packet = ioStream.ToArray();
                // The header bytes overwrite only the zero-filled prefix of the copied array.
                Array.Copy(APILibrary.Utils.StructureToByteArray(OMensajeHeader), Packet, HeaderSize);
                return Packet;
            }
        }
    }
}
