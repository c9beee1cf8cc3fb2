namespace nsoftware.BribeNex {
	using System;
	using System.ComponentModel;
	#region Documentation
	/// <summary>
	/// Represents an association in an OData schema.
	/// </summary>
	#endregion
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ODataSchemaAssociation : ICloneable, IDisposable, FileTransfer.IDescriptiveProps {
		/// <summary>
		/// Every property reads from this record and rethrows ProtocolException as
		/// BribeNexException.
		/// </summary>
		private FileTransfer.SessionRecord inner = null;

		#region Constructors / Destructors
		/// <summary>
		/// A fresh, empty record, so the properties report whatever that record holds by default.
		/// </summary>
		public ODataSchemaAssociation() {
			inner = new FileTransfer.SessionRecord();
		}

		/// <summary>
		/// Wraps the given record without copying it, so this object and its source share state.
		/// </summary>
		internal ODataSchemaAssociation(FileTransfer.SessionRecord obj) {
			inner = obj;
		}

		internal FileTransfer.SessionRecord Unwrap() {
			return (FileTransfer.SessionRecord) inner;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Human readable summary of the association.
		/// 
		/// This property reflects a string containing a human readable summary of the association.
		/// 
		/// The data type is String.
		/// </summary>
		#region Documentation
		/// <summary>
		/// <para><para>This property reflects a string containing a human readable summary of the association.</para></para>
		/// </summary>
		#endregion
		[DefaultValue("")]
		public string Description {
			get {
				try {
					// Reads through the SectionBase view of the record; Name and Summary below do
					// the same.
					return ((FileTransfer.SectionBase) inner).GetLabel();
				}catch(FileTransfer.ProtocolException e){
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// Identifies the "from" role in the association.
		/// 
		/// This property reflects the role name at the "from" end of the association.
		/// 
		/// The data type is String.
		/// </summary>
		#region Documentation
		/// <summary>
		/// <para><para>This property reflects the role name at the "from" end of the association.</para></para>
		/// </summary>
		#endregion
		[DefaultValue("")]
		public string FromRole {
			get {
				try {
					return inner.GetName();
				}catch(FileTransfer.ProtocolException e){
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// Human readable description of the role at the "from" end of the relationship.
		/// 
		/// This property reflects a human readable summary of the role this EntityType plays at the "from" end of the association.
		/// 
		/// The data type is String.
		/// </summary>
		#region Documentation
		/// <summary>
		/// <para><para>This property reflects a human readable summary of the role this EntityType plays at the "from" end of the association.</para></para>
		/// </summary>
		#endregion
		[DefaultValue("")]
		public string FromRoleDescription {
			get {
				try {
					return inner.GetSource();
				}catch(FileTransfer.ProtocolException e){
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// Name of the EntityType at the "from" end of the association.
		/// 
		/// This property reflects the EntityType at the "from" end of the association.
		/// 
		/// The data type is String.
		/// </summary>
		#region Documentation
		/// <summary>
		/// <para><para>This property reflects the EntityType at the "from" end of the association.</para></para>
		/// </summary>
		#endregion
		[DefaultValue("")]
		public string FromRoleEntity {
			get {
				try {
					return inner.GetLabel();
				}catch(FileTransfer.ProtocolException e){
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// Multiplicity of the entities at the "from" end of the association.
		/// 
		/// This property reflects the multiplicity of the entities at the "from" end of the association.
		/// </summary>
		#region Documentation
		/// <summary>
		/// <para><para>This property reflects the multiplicity of the entities at the "from" end of the association.</para></para>
		/// </summary>
		#endregion
		[DefaultValue(AssociationMultiplicities.nmZeroOne)]
		public AssociationMultiplicities FromRoleMultiplicity {
			get {
				try {
					// The raw integer is cast straight to the enum and is not range-checked, so an
					// undefined value passes through unchanged.
					return (AssociationMultiplicities)inner.GetDescription();
				}catch(FileTransfer.ProtocolException e){
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// Human readable summary of the role at the "from" end of the association.
		/// 
		/// This property reflects a human readable summary of the role at the "from" end of the association.
		/// 
		/// The data type is String.
		/// </summary>
		#region Documentation
		/// <summary>
		/// <para><para>This property reflects a human readable summary of the role at the "from" end of the association.</para></para>
		/// </summary>
		#endregion
		[DefaultValue("")]
		public string FromRoleSummary {
			get {
				try {
					return inner.GetFifthValue();
				}catch(FileTransfer.ProtocolException e){
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// Identifiering name of the association.
		/// 
		/// This property reflects the name which identifies this association to the rest of the schema.
		/// 
		/// The data type is String.
		/// </summary>
		#region Documentation
		/// <summary>
		/// <para><para>This property reflects the name which identifies this association to the rest of the schema.</para></para>
		/// </summary>
		#endregion
		[DefaultValue("")]
		public string Name {
			get {
				try {
					return ((FileTransfer.SectionBase) inner).GetSource();
				}catch(FileTransfer.ProtocolException e){
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// Action to take upon deletion of an entity at the "from" end of the association.
		/// 
		/// This property reflects the action to perform upon deletion of an entity at the "from" end of the association.
		/// </summary>
		#region Documentation
		/// <summary>
		/// <para><para>This property reflects the action to perform upon deletion of an entity at the "from" end of the association.</para></para>
		/// </summary>
		#endregion
		[DefaultValue(AssociationDeleteActions.daNone)]
		public AssociationDeleteActions OnDelete {
			get {
				try {
					// Cast without a range check, the same as the multiplicity properties.
					return (AssociationDeleteActions)inner.GetSecondCount();
				}catch(FileTransfer.ProtocolException e){
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// Namespace-qualified name of the relationship.
		/// 
		/// This property reflects the fully-qualified name of the relationship.
		/// 
		/// The data type is String.
		/// </summary>
		#region Documentation
		/// <summary>
		/// <para><para>This property reflects the fully-qualified name of the relationship.</para></para>
		/// </summary>
		#endregion
		[DefaultValue("")]
		public string Relationship {
			get {
				try {
					return inner.ReadFirstValue();
				}catch(FileTransfer.ProtocolException e){
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// Human readable summary of the association.
		/// 
		/// This property reflects a human readable summary of the association.
		/// 
		/// The data type is String.
		/// </summary>
		#region Documentation
		/// <summary>
		/// <para><para>This property reflects a human readable summary of the association.</para></para>
		/// </summary>
		#endregion
		[DefaultValue("")]
		public string Summary {
			get {
				try {
					return ((FileTransfer.SectionBase) inner).GetDescription();
				}catch(FileTransfer.ProtocolException e){
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// Identifies the "to" role in the association.
		/// 
		/// This property reflects the role name at the "to" end of the association.
		/// 
		/// The data type is String.
		/// </summary>
		#region Documentation
		/// <summary>
		/// <para><para>This property reflects the role name at the "to" end of the association.</para></para>
		/// </summary>
		#endregion
		[DefaultValue("")]
		public string ToRole {
			get {
				try {
					return inner.GetSixthValue();
				}catch(FileTransfer.ProtocolException e){
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// Human readable description of the role at the "to" end of the association.
		/// 
		/// This property reflects a human readable summary of the role this EntityType plays at the "to" association.
		/// 
		/// The data type is String.
		/// </summary>
		#region Documentation
		/// <summary>
		/// <para><para>This property reflects a human readable summary of the role this EntityType plays at the "to" association.</para></para>
		/// </summary>
		#endregion
		[DefaultValue("")]
		public string ToRoleDescription {
			get {
				try {
					return inner.GetSeventhValue();
				}catch(FileTransfer.ProtocolException e){
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// Name of the EntityType at the "to" end of the association.
		/// 
		/// This property reflects the EntityType at the "to" end of the association.
		/// 
		/// The data type is String.
		/// </summary>
		#region Documentation
		/// <summary>
		/// <para><para>This property reflects the EntityType at the "to" end of the association.</para></para>
		/// </summary>
		#endregion
		[DefaultValue("")]
		public string ToRoleEntity {
			get {
				try {
					return inner.GetEighthValue();
				}catch(FileTransfer.ProtocolException e){
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// Multiplicity of the entities at the "to" end of the association.
		/// 
		/// This property reflects the multiplicity of the entities at the "to" end of the association.
		/// </summary>
		#region Documentation
		/// <summary>
		/// <para><para>This property reflects the multiplicity of the entities at the "to" end of the association.</para></para>
		/// </summary>
		#endregion
		[DefaultValue(AssociationMultiplicities.nmZeroOne)]
		public AssociationMultiplicities ToRoleMultiplicity {
			get {
				try {
					// Uses a different record field than FromRoleMultiplicity, so the two ends are
					// read independently.
					return (AssociationMultiplicities)inner.GetThirdCount();
				}catch(FileTransfer.ProtocolException e){
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// Human readable summary of the role at the "to" end of the association.
		/// 
		/// This property reflects a human readable summary of the role played at the "to" end of the association.
		/// 
		/// The data type is String.
		/// </summary>
		#region Documentation
		/// <summary>
		/// <para><para>This property reflects a human readable summary of the role played at the "to" end of the association.</para></para>
		/// </summary>
		#endregion
		[DefaultValue("")]
		public string ToRoleSummary {
			get {
				try {
					return inner.GetNinthValue();
				}catch(FileTransfer.ProtocolException e){
					throw new BribeNexException(e);
				}
			}
		}
		#endregion

		#region Methods

		#region Dispose
		public void Dispose() {
			// After Dispose, inner is null, so any property getter or Clone then throws
			// NullReferenceException.
			if (inner != null && (inner is IDisposable))
				((IDisposable)inner).Dispose();
			inner = null;
		}
		#endregion
		#region Clone

		///<summary>
		/// This function clones the object.
		///</summary>
		public object Clone()
		{
			// The copy wraps its own cloned record, so disposing one object leaves the other
			// usable.
			ODataSchemaAssociation copy = new ODataSchemaAssociation((FileTransfer.SessionRecord) inner.Clone());
			return copy;
		}
		#endregion
		
		#region Designer
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps() {
			// Returns an empty array, never null, when the record has no descriptive properties.
			return ((inner is FileTransfer.IDescriptiveProps) ? (((FileTransfer.IDescriptiveProps) inner).GetDescriptiveProps()) : (new string[0]));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize() {
			// Reports false when the record has no descriptive properties, so nothing is
			// serialized for it.
			return ((inner is FileTransfer.IDescriptiveProps) ? (((FileTransfer.IDescriptiveProps) inner).GetShouldSerialize()) : (false));
		}
		#endregion

		#endregion

	}
}
