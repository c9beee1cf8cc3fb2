/*
 * Presents an untyped IList of underlying connection-option objects as a typed, optionally
 * read-only list of Firewall wrappers, and wraps a namespace declaration as XMLNamespace. The list
 * stores items unwrapped: writes pass through UnwrapOrNull, and reads pass through WrapOrNull or
 * an enumerator that applies WrapItem, so callers see Firewall objects while innerList holds the
 * underlying ones. The read-only flag is fixed at construction, and every mutating member checks
 * it before touching innerList. FirewallEnumerator forwards movement to the inner enumerator and
 * wraps each Current as it is read. XMLNamespace forwards Prefix and URI to its inner declaration.
 */
namespace nsoftware.BribeNex {
public sealed class FirewallList : System.ICloneable, System.Collections.Generic.IList<Firewall>, System.Collections.Generic.ICollection<Firewall>, System.Collections.Generic.IEnumerable<Firewall>, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable {internal FirewallList(System.Collections.IList list, bool readOnly)
{
	innerList = null;
	isReadOnly = false;
	innerList = list;
	isReadOnly = readOnly;
}
public void Add(Firewall value)
{
	// A list built with readOnly true throws NotSupportedException here and in every other
	// mutating member, and the flag cannot change afterwards.
	bool a = !isReadOnly;
	if (!a) {
		throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
	}
	// The item is stored in unwrapped form, so Contains, IndexOf and Remove compare unwrapped
	// objects rather than Firewall instances.
	innerList.Add(UnwrapOrNull(value));
}
public bool Contains(Firewall value)
{
	bool a = innerList.Contains(UnwrapOrNull(value));
	return a;
}
public int IndexOf(Firewall value)
{
	int a = innerList.IndexOf(UnwrapOrNull(value));
	return a;
}
public void Insert(int index, Firewall value)
{
	bool a = !isReadOnly;
	if (!a) {
		throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
	}
	innerList.Insert(index, UnwrapOrNull(value));
}
public bool Remove(Firewall value)
{
	bool a, b;
	bool c = !isReadOnly;
	if (!c) {
		throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
	}
	// IList.Remove reports nothing, so presence is checked first; the result is true only if the
	// item was in the list before removal.
	a = innerList.Contains(UnwrapOrNull(value));
		innerList.Remove(UnwrapOrNull(value));
	b = a;
	return b;
}
public void CopyTo(Firewall[] array, int index)
{
	System.Collections.IEnumerator a = GetEnumerator();
	// Copying stops silently when the array is full, so extra items are dropped without an
	// exception. Items from GetEnumerator are already Firewall, so WrapOrNull returns them
	// unchanged.
	while (a.MoveNext() && index < array.Length) {
		array.SetValue(WrapOrNull(a.Current), index++);
	}
}
public System.Collections.Generic.IEnumerator<Firewall> GetEnumerator()
{
	// Items are wrapped lazily on each read of Current, not when the enumerator is created.
	System.Collections.Generic.IEnumerator<Firewall> a = new FirewallEnumerator(innerList.GetEnumerator(), new FileTransfer.ItemWrapper(WrapItem));
	return a;
}
public int Add(object value)
{
	int a;
	bool b = !isReadOnly;
	if (!b) {
		throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
	}
	a = innerList.Add(UnwrapOrNull(value));
	return a;
}
public bool Contains(object value)
{
	bool a = innerList.Contains(UnwrapOrNull(value));
	return a;
}
public int IndexOf(object value)
{
	int a = innerList.IndexOf(UnwrapOrNull(value));
	return a;
}
public void Insert(int index, object value)
{
	bool a = !isReadOnly;
	if (!a) {
		throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
	}
	innerList.Insert(index, UnwrapOrNull(value));
}
object System.Collections.IList.this[int index] {
	get {
		object a = WrapOrNull(innerList[index]);
		return a;
	}
	set {
		bool a = !isReadOnly;
		if (!a) {
			throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
		}
		innerList[index] = UnwrapOrNull(value);
	}
}
public void Remove(object value)
{
	bool a = !isReadOnly;
	if (!a) {
		throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
	}
	innerList.Remove(UnwrapOrNull(value));
}
public void CopyTo(System.Array array, int index)
{
	System.Collections.IEnumerator a = innerList.GetEnumerator();
	while (a.MoveNext() && index < array.Length) {
		array.SetValue(WrapOrNull(a.Current), index++);
	}
}
/// <summary>
/// A Firewall is returned as is; any other object is cast to ConnectionOptions and put in a new
/// Firewall, so every read of the same stored item yields a distinct Firewall instance. Any other
/// type throws InvalidCastException.
/// </summary>
static object WrapItem(object a)
{
	object b;
	bool c = !(a is Firewall);
	if (!c) {
		b = a;
	} else {
		b = new Firewall((FileTransfer.ConnectionOptions)a);
	}
	return b;
}
/// <summary>
/// ConnectionOptions values pass through unchanged; anything else must be a Firewall, or the cast
/// throws InvalidCastException.
/// </summary>
static object UnwrapItem(object a)
{
	object b;
	bool c = !(a is FileTransfer.ConnectionOptions);
	if (!c) {
		b = a;
	} else {
		b = ((Firewall)a).Unwrap();
	}
	return b;
}
/// <summary>
/// Null maps to null in both directions, so the list can hold null entries and return them as null.
/// </summary>
object WrapOrNull(object a)
{
	object c;
	if (a != null) {
		c = WrapItem(a);
	} else {
		c = null;
	}
	object b = c;
	return b;
}
object UnwrapOrNull(object a)
{
	object c;
	if (a != null) {
		c = UnwrapItem(a);
	} else {
		c = null;
	}
	object b = c;
	return b;
}
public int Count {
	get {
		int a = innerList.Count;
		return a;
	}
}
public bool IsSynchronized {
	get {
		bool a = innerList.IsSynchronized;
		return a;
	}
}
public object SyncRoot {
	get {
		object a = innerList.SyncRoot;
		return a;
	}
}
/// <summary>
/// Each item is cloned before it is added, so this list never holds the same Firewall objects as
/// coll. On a read-only list, the first Add throws and nothing is added.
/// </summary>
public void AddRange(FirewallList coll)
{
	Firewall a;
	System.Collections.Generic.IEnumerator<Firewall> b = coll.GetEnumerator();
	try {
		while (b.MoveNext()) {
			a = b.Current;
			Add((Firewall)a.Clone());
		}
	} finally {
		bool c = b == null;
		if (!c) {
			b.Dispose();
		}
	}
}
public void Clear()
{
	bool a = !isReadOnly;
	if (!a) {
		throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
	}
	innerList.Clear();
}
public bool IsFixedSize {
	get {
		bool a = innerList.IsFixedSize;
		return a;
	}
}
public bool IsReadOnly {
	get {
		bool a = isReadOnly;
		return a;
	}
}
public void RemoveAt(int index)
{
	bool a = !isReadOnly;
	if (!a) {
		throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
	}
	innerList.RemoveAt(index);
}
public Firewall this[int index] {
	get {
		// Each read builds a fresh wrapper for a stored ConnectionOptions, so list[0] read twice
		// gives two different Firewall objects.
		Firewall a = (Firewall)WrapOrNull(innerList[index]);
		return a;
	}
	set {
		bool a = !isReadOnly;
		if (!a) {
			throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
		}
		innerList[index] = UnwrapOrNull(value);
	}
}
System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
{
	// The non-generic enumerator uses the same WrapItem, so both enumeration paths yield identical
	// wrapping.
	System.Collections.IEnumerator a = new FileTransfer.WrappingEnumerator(innerList.GetEnumerator(), new FileTransfer.ItemWrapper(WrapItem));
	return a;
}
public object Clone()
{
	// The copy has its own list and cloned items with the same read-only flag, so changes to one
	// list do not affect the other. For example, two items plus one null give a new list of two
	// clones and a null.
	FileTransfer.ExtendedArrayList a = new FileTransfer.ExtendedArrayList();
	int b;
	for (b = 0; b < Count; b++) {
		a.Add(this[b] == null ? null : UnwrapOrNull(this[b].Clone()));
	}
	object c;
	c = new FirewallList(a, isReadOnly);
	return c;
}
private bool isReadOnly;
private System.Collections.IList innerList;
}
/// <summary>
/// Yields Firewall objects from an enumerator over unwrapped items, using the ItemWrapper delegate
/// it receives.
/// </summary>
public class FirewallEnumerator : System.Collections.Generic.IEnumerator<Firewall>, System.IDisposable, System.Collections.IEnumerator {internal FirewallEnumerator(System.Collections.IEnumerator enumerator, FileTransfer.ItemWrapper wrap)
{
	this.enumerator = null;
	this.enumerator = enumerator;
	this.wrap = wrap;
}
protected object WrapHelper(object o)
{
	object b;
	// A null item is returned as null without calling the wrapper.
	if (o != null) {
	b = wrap.Invoke(o);
	} else {
		b = null;
	}
		object a = b;
	return a;
}
public Firewall Current {
	get {
		Firewall a = (Firewall)WrapHelper(enumerator.Current);
		return a;
	}
}
object System.Collections.IEnumerator.Current {
	get {
		object a = WrapHelper(enumerator.Current);
		return a;
	}
}
public bool MoveNext()
{
	bool a = enumerator.MoveNext();
	return a;
}
public void Reset()
{
	enumerator.Reset();
}
public void Dispose()
{
	// Only the reference is dropped and the inner enumerator is not disposed. Any later MoveNext,
	// Current or Reset call throws NullReferenceException.
	enumerator = null;
}
private FileTransfer.ItemWrapper wrap;
private System.Collections.IEnumerator enumerator;
}
/// <summary>
/// Exposes a NamespaceDeclaration through Prefix and URI, turning ProtocolException into
/// BribeNexException.
/// </summary>
[System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class XMLNamespace : System.ICloneable, System.IDisposable, FileTransfer.IDescriptiveProps {public XMLNamespace()
{
	inner = null;
	inner = new FileTransfer.NamespaceDeclaration();
}
public XMLNamespace(string name, string prefix)
{
	inner = null;
	inner = new FileTransfer.NamespaceDeclaration(name, prefix);
}
internal XMLNamespace(FileTransfer.NamespaceDeclaration obj)
{
	inner = null;
	inner = obj;
}
internal FileTransfer.NamespaceDeclaration Unwrap()
{
	// Returns the wrapped object itself, so changes made through it show up in this XMLNamespace.
	FileTransfer.NamespaceDeclaration a = inner;
	return a;
}
[System.ComponentModel.DefaultValueAttribute("")]
public string Prefix {
	get {
		string b;
		try {
			b = inner.GetPrefix();
		} catch (FileTransfer.ProtocolException a) {
			// Internal protocol errors surface to callers as BribeNexException.
			throw new BribeNexException(a);
		}
		return b;
	}
	set {
		try {
			inner.SetPrefix(value);
		} catch (FileTransfer.ProtocolException a) {
			throw new BribeNexException(a);
		}
	}
}
/// <summary>
/// URI reads and writes the declaration's local name.
/// </summary>
[System.ComponentModel.DefaultValueAttribute("")]
public string URI {
	get {
		string b;
		try {
			b = inner.GetLocalName();
		} catch (FileTransfer.ProtocolException a) {
			throw new BribeNexException(a);
		}
		return b;
	}
	set {
		try {
			inner.SetLocalName(value);
		} catch (FileTransfer.ProtocolException a) {
			throw new BribeNexException(a);
		}
	}
}
public void Dispose()
{
	// The inner object is disposed only when it is non-null and implements IDisposable, but it is
	// cleared either way. Prefix or URI used afterwards throws NullReferenceException, which the
	// ProtocolException handlers do not catch.
	bool a = !(!(inner == null) & (object)inner is System.IDisposable);
	if (!a) {
		((System.IDisposable)(object)inner).Dispose();
	}
	inner = null;
}
public object Clone()
{
	// The clone wraps a cloned declaration, so the two XMLNamespace objects share no inner state.
	object a = new XMLNamespace((FileTransfer.NamespaceDeclaration)inner.Clone());
	return a;
}
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public string[] GetDescriptiveProps()
{
	string[] a;
	// When the inner object does not implement IDescriptiveProps, an empty array is returned
	// instead of throwing.
	bool b = !((object)inner is FileTransfer.IDescriptiveProps);
	if (!b) {
		a = ((FileTransfer.IDescriptiveProps)(object)inner).GetDescriptiveProps();
	} else {
		a = new string[0];
	}
	return a;
}
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public bool GetShouldSerialize()
{
	bool a;
	// When the inner object does not implement IDescriptiveProps, the result is false.
	bool b = !((object)inner is FileTransfer.IDescriptiveProps);
	if (!b) {
		a = ((FileTransfer.IDescriptiveProps)(object)inner).GetShouldSerialize();
	} else {
		a = false;
	}
	return a;
}
private FileTransfer.NamespaceDeclaration inner;
}
}
