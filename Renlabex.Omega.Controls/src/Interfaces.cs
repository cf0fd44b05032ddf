using System;
using System.Windows.Forms;
using System.Data;

namespace Renlabex.Omega.Controls {
    /// <summary>
    /// One tab page in a record module. Load and Save take the id of the host record so that all
    /// tabs act on the same record.
    /// </summary>
    public interface ITab {
        string Title { get; }
        void New();
        void Load(string recordId);
        void Save(string recordId);
        void Enable();
        void Disable();
    }

    /// <summary>
    /// This interface must be applied to a form control to bind it as a record type. Record types can specify multiple tabs to be inserted into the record module
    /// at runtime.
    /// </summary>
    public interface IRecordType {

        /// <summary>
        /// Numeric array of module id`s which represents all the tab instances that need to be shown in the record module.
        /// </summary>
        string[] TabTypes { get; }

        /// <summary>
        /// Call this routine to enter New record mode.
        /// </summary>
        void NewRecord();

        /// <summary>
        /// Call this routine to start a new record of the type specific by the RecordTypeID with optional information (potentially specific to this record type) being passed to the
        /// routine. To be implemented in record type.
        /// </summary>
        /// <param name="optionString">Optional String of data relevant to this specific type of record. Specify the format of this data in each recod type.</param>
        void NewRecord(string optionString);

        /// <summary>
        /// Call this routine to load a record into the record viewer.
        /// </summary>
        /// <param name="recordid">Enter the Record ID to load into system</param>
        void LoadRecord(string recordId);

        /// <summary>
        /// Call this routine when you wish to save the current record
        /// </summary>
        void Save();

        /// <summary>
        /// Not yet to be implemented
        /// </summary>
        /// <param name="recordId"></param>
        void Model(string recordId);

        /// <summary>
        /// Gets the current record number being hosted by this control v3.1, fetches from host
        /// </summary>
        string RecordId { get; }

        /// <summary>
        /// Get the current record type id being hosted by this control v3.1, fetches from host
        /// </summary>
        string RecordType { get; }

        /// <summary>
        /// This routine is called when you wish to edit a record. The record host will query all loaded tab to determine if it is in a state to allow editing
        /// </summary>
        /// <returns></returns>
        bool Edit();

        /// <summary>
        /// This event is fired by the record type before a save routine occrus
        /// </summary>
        event EventHandler BeforeSave;

        /// <summary>
        /// Gets the content of the record allowing processing outside.  Use with care as the content is not yet in the database may relate to a record to
        /// be deleted.
        /// </summary>
        DataRow RecordData { get; }

        /// <summary>
        /// Gets or sets an Inactive Record see setINActiveReason to set reason for inactivity.
        /// </summary>
        string InActiveText { get; }

        /// <summary>
        /// Call this record type to lock current record and apply an InActive Lock too it
        /// </summary>
        void Disable();

        /// <summary>
        /// Call this record type to unlock current record and remove any InActive Lock from the record type
        /// </summary>
        void Enable();

        /// <summary>
        /// Gets the previous data registered with this record host before it was refreshed
        /// </summary>
        DataRow PreviousData { get; }

        /// <summary>
        /// Gets or Sets the Warning to be shown when a delete operation is carried out on this record. This is also called before a module is told to save new data
        /// if this is a new record signifying that we are about to overrite old data. Implement this in each record type individually to accommodate personalised
        /// messages
        /// </summary>
        string DeleteMessage { get; }

        /// <summary>
        /// Gets the default text to be used when no record is started or loaded in a records viewer. Can be used to contain Getting Started information.
        /// </summary>
        string BlankRecordText { get; }
    }
}
