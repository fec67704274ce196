#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : global::System.Data.DataSet {
        public partial class ABBR_PICKLISTDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                AGSv4 ds = new AGSv4();
                sequence.Items.Add(new global::System.Xml.Schema.XmlSchemaAny() {
                            Namespace = "http://www.w3.org/2001/XMLSchema", 
                            MinOccurs = new decimal(0), 
                            MaxOccurs = decimal.MaxValue, 
                            ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax});
                sequence.Items.Add(new global::System.Xml.Schema.XmlSchemaAny() {
                            Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1", 
                            MinOccurs = new decimal(1), 
                            ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax});
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "ABBR_PICKLISTDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class UNIT_STORERow : global::System.Data.DataRow {
            
            private UNIT_STOREDataTable tableUNIT_STORE;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal UNIT_STORERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableUNIT_STORE = ((UNIT_STOREDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FIELD_NAME {
                get {
                    try {
                        return ((string)(this[this.tableUNIT_STORE.FIELD_NAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FIELD_NAME\' in table \'UNIT_STORE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUNIT_STORE.FIELD_NAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UNIT {
                get {
                    try {
                        return ((string)(this[this.tableUNIT_STORE.UNITColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UNIT\' in table \'UNIT_STORE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUNIT_STORE.UNITColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFIELD_NAMENull() {
                return this.IsNull(this.tableUNIT_STORE.FIELD_NAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFIELD_NAMENull() {
                this[this.tableUNIT_STORE.FIELD_NAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUNITNull() {
                return this.IsNull(this.tableUNIT_STORE.UNITColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUNITNull() {
                this[this.tableUNIT_STORE.UNITColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class AAVTRow : global::System.Data.DataRow {
            
            private AAVTDataTable tableAAVT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AAVTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAAVT = ((AAVTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableAAVT.LOCA_IDColumn]));
                }
                set {
                    this[this.tableAAVT.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableAAVT.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableAAVT.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableAAVT.SAMP_REFColumn]));
                }
                set {
                    this[this.tableAAVT.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableAAVT.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableAAVT.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableAAVT.SAMP_IDColumn]));
                }
                set {
                    this[this.tableAAVT.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableAAVT.SPEC_REFColumn]));
                }
                set {
                    this[this.tableAAVT.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableAAVT.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableAAVT.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableAAVT.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'AAVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAAVT.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableAAVT.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'AAVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAAVT.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AAVT_AAV {
                get {
                    try {
                        return ((string)(this[this.tableAAVT.AAVT_AAVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AAVT_AAV\' in table \'AAVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAAVT.AAVT_AAVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AAVT_REM {
                get {
                    try {
                        return ((string)(this[this.tableAAVT.AAVT_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AAVT_REM\' in table \'AAVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAAVT.AAVT_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AAVT_METH {
                get {
                    try {
                        return ((string)(this[this.tableAAVT.AAVT_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AAVT_METH\' in table \'AAVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAAVT.AAVT_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AAVT_LAB {
                get {
                    try {
                        return ((string)(this[this.tableAAVT.AAVT_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AAVT_LAB\' in table \'AAVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAAVT.AAVT_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AAVT_CRED {
                get {
                    try {
                        return ((string)(this[this.tableAAVT.AAVT_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AAVT_CRED\' in table \'AAVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAAVT.AAVT_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableAAVT.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'AAVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAAVT.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableAAVT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'AAVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAAVT.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["AAVTSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["AAVTSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableAAVT.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableAAVT.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableAAVT.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableAAVT.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAAVT_AAVNull() {
                return this.IsNull(this.tableAAVT.AAVT_AAVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAAVT_AAVNull() {
                this[this.tableAAVT.AAVT_AAVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAAVT_REMNull() {
                return this.IsNull(this.tableAAVT.AAVT_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAAVT_REMNull() {
                this[this.tableAAVT.AAVT_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAAVT_METHNull() {
                return this.IsNull(this.tableAAVT.AAVT_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAAVT_METHNull() {
                this[this.tableAAVT.AAVT_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAAVT_LABNull() {
                return this.IsNull(this.tableAAVT.AAVT_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAAVT_LABNull() {
                this[this.tableAAVT.AAVT_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAAVT_CREDNull() {
                return this.IsNull(this.tableAAVT.AAVT_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAAVT_CREDNull() {
                this[this.tableAAVT.AAVT_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableAAVT.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableAAVT.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableAAVT.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableAAVT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ABBRRow : global::System.Data.DataRow {
            
            private ABBRDataTable tableABBR;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ABBRRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableABBR = ((ABBRDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ABBR_HDNG {
                get {
                    return ((string)(this[this.tableABBR.ABBR_HDNGColumn]));
                }
                set {
                    this[this.tableABBR.ABBR_HDNGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ABBR_CODE {
                get {
                    return ((string)(this[this.tableABBR.ABBR_CODEColumn]));
                }
                set {
                    this[this.tableABBR.ABBR_CODEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ABBR_DESC {
                get {
                    return ((string)(this[this.tableABBR.ABBR_DESCColumn]));
                }
                set {
                    this[this.tableABBR.ABBR_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ABBR_LIST {
                get {
                    try {
                        return ((string)(this[this.tableABBR.ABBR_LISTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ABBR_LIST\' in table \'ABBR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableABBR.ABBR_LISTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableABBR.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'ABBR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableABBR.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsABBR_LISTNull() {
                return this.IsNull(this.tableABBR.ABBR_LISTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetABBR_LISTNull() {
                this[this.tableABBR.ABBR_LISTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableABBR.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableABBR.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ACVTRow : global::System.Data.DataRow {
            
            private ACVTDataTable tableACVT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ACVTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableACVT = ((ACVTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableACVT.LOCA_IDColumn]));
                }
                set {
                    this[this.tableACVT.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableACVT.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableACVT.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableACVT.SAMP_REFColumn]));
                }
                set {
                    this[this.tableACVT.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableACVT.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableACVT.SAMP_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_ID {
                get {
                    return ((string)(this[this.tableACVT.SAMP_IDColumn]));
                }
                set {
                    this[this.tableACVT.SAMP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_REF {
                get {
                    return ((string)(this[this.tableACVT.SPEC_REFColumn]));
                }
                set {
                    this[this.tableACVT.SPEC_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DPTH {
                get {
                    return ((string)(this[this.tableACVT.SPEC_DPTHColumn]));
                }
                set {
                    this[this.tableACVT.SPEC_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_DESC {
                get {
                    try {
                        return ((string)(this[this.tableACVT.SPEC_DESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_DESC\' in table \'ACVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableACVT.SPEC_DESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPEC_PREP {
                get {
                    try {
                        return ((string)(this[this.tableACVT.SPEC_PREPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPEC_PREP\' in table \'ACVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableACVT.SPEC_PREPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ACVT_ACV {
                get {
                    try {
                        return ((string)(this[this.tableACVT.ACVT_ACVColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACVT_ACV\' in table \'ACVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableACVT.ACVT_ACVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ACVT_FRAC {
                get {
                    try {
                        return ((string)(this[this.tableACVT.ACVT_FRACColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACVT_FRAC\' in table \'ACVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableACVT.ACVT_FRACColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ACVT_REM {
                get {
                    try {
                        return ((string)(this[this.tableACVT.ACVT_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACVT_REM\' in table \'ACVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableACVT.ACVT_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ACVT_METH {
                get {
                    try {
                        return ((string)(this[this.tableACVT.ACVT_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACVT_METH\' in table \'ACVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableACVT.ACVT_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ACVT_LAB {
                get {
                    try {
                        return ((string)(this[this.tableACVT.ACVT_LABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACVT_LAB\' in table \'ACVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableACVT.ACVT_LABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ACVT_CRED {
                get {
                    try {
                        return ((string)(this[this.tableACVT.ACVT_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACVT_CRED\' in table \'ACVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableACVT.ACVT_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT {
                get {
                    try {
                        return ((string)(this[this.tableACVT.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'ACVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableACVT.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET {
                get {
                    try {
                        return ((string)(this[this.tableACVT.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'ACVT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableACVT.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAMPRow SAMPRowParent {
                get {
                    return ((SAMPRow)(this.GetParentRow(this.Table.ParentRelations["ACVTSAMP"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ACVTSAMP"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_DESCNull() {
                return this.IsNull(this.tableACVT.SPEC_DESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_DESCNull() {
                this[this.tableACVT.SPEC_DESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPEC_PREPNull() {
                return this.IsNull(this.tableACVT.SPEC_PREPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPEC_PREPNull() {
                this[this.tableACVT.SPEC_PREPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACVT_ACVNull() {
                return this.IsNull(this.tableACVT.ACVT_ACVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACVT_ACVNull() {
                this[this.tableACVT.ACVT_ACVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACVT_FRACNull() {
                return this.IsNull(this.tableACVT.ACVT_FRACColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACVT_FRACNull() {
                this[this.tableACVT.ACVT_FRACColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACVT_REMNull() {
                return this.IsNull(this.tableACVT.ACVT_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACVT_REMNull() {
                this[this.tableACVT.ACVT_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACVT_METHNull() {
                return this.IsNull(this.tableACVT.ACVT_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACVT_METHNull() {
                this[this.tableACVT.ACVT_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACVT_LABNull() {
                return this.IsNull(this.tableACVT.ACVT_LABColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACVT_LABNull() {
                this[this.tableACVT.ACVT_LABColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACVT_CREDNull() {
                return this.IsNull(this.tableACVT.ACVT_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACVT_CREDNull() {
                this[this.tableACVT.ACVT_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull() {
                return this.IsNull(this.tableACVT.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull() {
                this[this.tableACVT.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull() {
                return this.IsNull(this.tableACVT.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull() {
                this[this.tableACVT.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class AELORow : global::System.Data.DataRow {
            
            private AELODataTable tableAELO;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AELORow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAELO = ((AELODataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID {
                get {
                    return ((string)(this[this.tableAELO.LOCA_IDColumn]));
                }
                set {
                    this[this.tableAELO.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TOP {
                get {
                    return ((string)(this[this.tableAELO.SAMP_TOPColumn]));
                }
                set {
                    this[this.tableAELO.SAMP_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_REF {
                get {
                    return ((string)(this[this.tableAELO.SAMP_REFColumn]));
                }
                set {
                    this[this.tableAELO.SAMP_REFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAMP_TYPE {
                get {
                    return ((string)(this[this.tableAELO.SAMP_TYPEColumn]));
                }
                set {
                    this[this.tableAELO.SAMP_TYPEColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
