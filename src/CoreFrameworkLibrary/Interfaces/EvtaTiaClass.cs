namespace CoreFrameworkLibrary.Interfaces
{    
    /// <summary>
    /// All the classes that are created using CoreFramework 
    /// must be derived from this class.
    /// </summary>
    public interface EvtaTiaClass
    { 
        /// <summary>
        /// Notifies addition of a child class in hierarchy. 
        /// This property is called by the addition class itself.
        /// </summary>
        /// <param name="Child"></param>
        void NotifyAddition(EvtaTiaClass Child);

        /// <summary>
        /// Notifies the class that a child is about to be unloaded.
        /// 
        /// Classes can perform custom called in told. 
        /// This function is always call by the child whose unload 
        /// notification is being sent.
        /// </summary>
        void NotifyUnload();

        /// <summary>
        /// Called when the class is about to be destroyed. As .NET requires
        /// explicit closure of finalizers, this property must be called if 
        /// if any finalizers are to be closed down.
        /// </summary>
        void FinalizeInstance();
        
        /// <summary>
        /// Is notified when that a parent object is being loaded
        /// </summary>
        void NotifyLoad();

        /// <summary>
        /// Returns the owner of current object
        /// </summary>
        EvtaTiaClass Owner { get; }

        /// <summary>
        /// Returns a reference to a logging object. Every class must maintain 
        /// a reference to logging object. Using this class we can create new
        /// logging device, that in turn can accept different logging event types.
        /// </summary>
        ILogger Logger { get; }


    }
}
