/*
 * Turns a list of objects into a DataTable whose columns match the element type's properties, as
 * read through TypeDescriptor. CriarTabela builds the empty schema named after the type, and
 * ConverterEntidadeParaTabela calls it and then adds one row per item, filling cells by property
 * name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace ZennoVio.Utilitarios
{
    public class UtilitarioTabela
    {
        public UtilitarioTabela()
        {

        }

        public static DataTable ConverterEntidadeParaTabela<T>(IList<T> list)
        {
            DataTable table = CriarTabela<T>();
            Type entityType = typeof(T);
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(entityType);

            foreach (T item in list)
            {
                DataRow row = table.NewRow();

                foreach (PropertyDescriptor prop in properties)
                {
                    // A null property value is stored as DBNull.Value. An empty list gives a table
                    // with columns and no rows.
                    row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
                }

                table.Rows.Add(row);
            }

            return table;
        }

        public static DataTable CriarTabela<T>()
        {
            Type entityType = typeof(T);
            DataTable table = new DataTable(entityType.Name);
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(entityType);

            foreach (PropertyDescriptor prop in properties)
            {
                // A Nullable<T> property uses its underlying type, so an int? column becomes
                // Int32.
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            }

            return table;
        }
    }
}
