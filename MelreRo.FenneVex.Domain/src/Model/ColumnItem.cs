/*
 * Describes one database column: name, SqlDbTypeEnum type, length, nullability, default text, and
 * primary-key and auto-increment flags.
 */
using System;
using MelreRo.FenneVex.Domain.Enum;

namespace MelreRo.FenneVex.Domain.Model
{
    public class ColumnItem
    {
        public bool AutoIncrement { get; set; }
        public bool IsPrimaryKey { get; set; }
        public string Name { get; set; }
        public SqlDbTypeEnum Type { get; set; }
        public int Len { get; set; }
        public bool IsNull { get; set; }
        public string DefValue { get; set; }
    }
}
