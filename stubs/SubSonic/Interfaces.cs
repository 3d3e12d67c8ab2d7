// Stand-in for SubSonic (no registry here serves it): the interfaces that the record classes implement.
using System;
using System.Data;

namespace SubSonic
{
    public interface IRecordBase
    {
        bool IsLoaded { get; set; }
        bool IsNew { get; set; }
        bool IsDirty { get; }
        string TableName { get; }
        string ProviderName { get; }

        void MarkNew();
        void MarkClean();
        void MarkOld();
        string Inspect();
        string Inspect(bool dirtyOnly);
        DbType GetDBType(string columnName);
        object GetPrimaryKeyValue();
        void SetColumnValue(string columnName, object value);
        CT GetColumnValue<CT>(string columnName);
        object GetColumnValue(string columnName);
        TableSchema.Table GetSchema();
        string ToXML();
        object NewFromXML(string xml);
        void LoadAndCloseReader(IDataReader rdr);
        TableSchema.TableColumnSettingCollection GetColumnSettings();
        void CopyTo(DataTable dataTable);
        void CopyFrom(DataRow row);
        bool HasErrors();
        void ValidateColumnSettings();
        void LoadFromPost();
        void LoadFromPost(bool validate);
    }

    public interface IActiveRecord : IRecordBase
    {
        string NullExceptionMessage { get; }
        string InvalidTypeExceptionMessage { get; }
        string LengthExceptionMessage { get; }

        QueryCommand GetInsertCommand(string user);
        QueryCommand GetUpdateCommand(string user);
        void Save();
        void Save(int user);
        void Save(Guid user);
        void Save(string user);
        QueryCommand GetSaveCommand();
        QueryCommand GetSaveCommand(string user);
        QueryCommand GetSelectCommand();
    }
}
