namespace Cydaria.AGS.ags
{

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("AGSv4")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class AGSv4 : global::System.Data.DataSet
    {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class IFIDRow : global::System.Data.DataRow
        {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull()
            {
                this[this.tableIFID.TEST_STATColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGEOL_STATNull()
            {
                return this.IsNull(this.tableIFID.GEOL_STATColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGEOL_STATNull()
            {
                this[this.tableIFID.GEOL_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull()
            {
                return this.IsNull(this.tableIFID.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull()
            {
                this[this.tableIFID.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class IPENRow : global::System.Data.DataRow
        {
            
            private IPENDataTable tableIPEN;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IPENRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tableIPEN = ((IPENDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID
            {
                get
                {
                    return ((string)(this[this.tableIPEN.LOCA_IDColumn]));
                }
                set
                {
                    this[this.tableIPEN.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPEN_DPTH
            {
                get
                {
                    return ((string)(this[this.tableIPEN.IPEN_DPTHColumn]));
                }
                set
                {
                    this[this.tableIPEN.IPEN_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPEN_TESN
            {
                get
                {
                    return ((string)(this[this.tableIPEN.IPEN_TESNColumn]));
                }
                set
                {
                    this[this.tableIPEN.IPEN_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPEN_IPEN
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPEN.IPEN_IPENColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPEN_IPEN\' in table \'IPEN\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPEN.IPEN_IPENColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPEN_DATE
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPEN.IPEN_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPEN_DATE\' in table \'IPEN\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPEN.IPEN_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPEN_REM
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPEN.IPEN_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPEN_REM\' in table \'IPEN\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPEN.IPEN_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPEN_ENV
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPEN.IPEN_ENVColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPEN_ENV\' in table \'IPEN\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPEN.IPEN_ENVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPEN_METH
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPEN.IPEN_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPEN_METH\' in table \'IPEN\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPEN.IPEN_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPEN_CONT
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPEN.IPEN_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPEN_CONT\' in table \'IPEN\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPEN.IPEN_CONTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPEN_CRED
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPEN.IPEN_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPEN_CRED\' in table \'IPEN\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPEN.IPEN_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPEN.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'IPEN\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPEN.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_STAT
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPEN.GEOL_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'GEOL_STAT\' in table \'IPEN\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPEN.GEOL_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPEN.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'IPEN\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPEN.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow
            {
                get
                {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["IPENLOCA"])));
                }
                set
                {
                    this.SetParentRow(value, this.Table.ParentRelations["IPENLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPEN_IPENNull()
            {
                return this.IsNull(this.tableIPEN.IPEN_IPENColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPEN_IPENNull()
            {
                this[this.tableIPEN.IPEN_IPENColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPEN_DATENull()
            {
                return this.IsNull(this.tableIPEN.IPEN_DATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPEN_DATENull()
            {
                this[this.tableIPEN.IPEN_DATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPEN_REMNull()
            {
                return this.IsNull(this.tableIPEN.IPEN_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPEN_REMNull()
            {
                this[this.tableIPEN.IPEN_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPEN_ENVNull()
            {
                return this.IsNull(this.tableIPEN.IPEN_ENVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPEN_ENVNull()
            {
                this[this.tableIPEN.IPEN_ENVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPEN_METHNull()
            {
                return this.IsNull(this.tableIPEN.IPEN_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPEN_METHNull()
            {
                this[this.tableIPEN.IPEN_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPEN_CONTNull()
            {
                return this.IsNull(this.tableIPEN.IPEN_CONTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPEN_CONTNull()
            {
                this[this.tableIPEN.IPEN_CONTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPEN_CREDNull()
            {
                return this.IsNull(this.tableIPEN.IPEN_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPEN_CREDNull()
            {
                this[this.tableIPEN.IPEN_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull()
            {
                return this.IsNull(this.tableIPEN.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull()
            {
                this[this.tableIPEN.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGEOL_STATNull()
            {
                return this.IsNull(this.tableIPEN.GEOL_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGEOL_STATNull()
            {
                this[this.tableIPEN.GEOL_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull()
            {
                return this.IsNull(this.tableIPEN.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull()
            {
                this[this.tableIPEN.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class IPIDRow : global::System.Data.DataRow
        {
            
            private IPIDDataTable tableIPID;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IPIDRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tableIPID = ((IPIDDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID
            {
                get
                {
                    return ((string)(this[this.tableIPID.LOCA_IDColumn]));
                }
                set
                {
                    this[this.tableIPID.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPID_DPTH
            {
                get
                {
                    return ((string)(this[this.tableIPID.IPID_DPTHColumn]));
                }
                set
                {
                    this[this.tableIPID.IPID_DPTHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPID_TESN
            {
                get
                {
                    return ((string)(this[this.tableIPID.IPID_TESNColumn]));
                }
                set
                {
                    this[this.tableIPID.IPID_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPID_DATE
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPID.IPID_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPID_DATE\' in table \'IPID\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPID.IPID_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPID_TEMP
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPID.IPID_TEMPColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPID_TEMP\' in table \'IPID\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPID.IPID_TEMPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPID_RES
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPID.IPID_RESColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPID_RES\' in table \'IPID\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPID.IPID_RESColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPID_REM
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPID.IPID_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPID_REM\' in table \'IPID\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPID.IPID_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPID_ENV
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPID.IPID_ENVColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPID_ENV\' in table \'IPID\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPID.IPID_ENVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPID_METH
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPID.IPID_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPID_METH\' in table \'IPID\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPID.IPID_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPID_CONT
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPID.IPID_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPID_CONT\' in table \'IPID\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPID.IPID_CONTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPID_CRED
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPID.IPID_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPID_CRED\' in table \'IPID\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPID.IPID_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPID.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'IPID\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPID.TEST_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GEOL_STAT
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPID.GEOL_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'GEOL_STAT\' in table \'IPID\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPID.GEOL_STATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FILE_FSET
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPID.FILE_FSETColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'FILE_FSET\' in table \'IPID\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPID.FILE_FSETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCARow LOCARow
            {
                get
                {
                    return ((LOCARow)(this.GetParentRow(this.Table.ParentRelations["IPIDLOCA"])));
                }
                set
                {
                    this.SetParentRow(value, this.Table.ParentRelations["IPIDLOCA"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPID_DATENull()
            {
                return this.IsNull(this.tableIPID.IPID_DATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPID_DATENull()
            {
                this[this.tableIPID.IPID_DATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPID_TEMPNull()
            {
                return this.IsNull(this.tableIPID.IPID_TEMPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPID_TEMPNull()
            {
                this[this.tableIPID.IPID_TEMPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPID_RESNull()
            {
                return this.IsNull(this.tableIPID.IPID_RESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPID_RESNull()
            {
                this[this.tableIPID.IPID_RESColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPID_REMNull()
            {
                return this.IsNull(this.tableIPID.IPID_REMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPID_REMNull()
            {
                this[this.tableIPID.IPID_REMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPID_ENVNull()
            {
                return this.IsNull(this.tableIPID.IPID_ENVColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPID_ENVNull()
            {
                this[this.tableIPID.IPID_ENVColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPID_METHNull()
            {
                return this.IsNull(this.tableIPID.IPID_METHColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPID_METHNull()
            {
                this[this.tableIPID.IPID_METHColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPID_CONTNull()
            {
                return this.IsNull(this.tableIPID.IPID_CONTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPID_CONTNull()
            {
                this[this.tableIPID.IPID_CONTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPID_CREDNull()
            {
                return this.IsNull(this.tableIPID.IPID_CREDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPID_CREDNull()
            {
                this[this.tableIPID.IPID_CREDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTEST_STATNull()
            {
                return this.IsNull(this.tableIPID.TEST_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTEST_STATNull()
            {
                this[this.tableIPID.TEST_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGEOL_STATNull()
            {
                return this.IsNull(this.tableIPID.GEOL_STATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGEOL_STATNull()
            {
                this[this.tableIPID.GEOL_STATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFILE_FSETNull()
            {
                return this.IsNull(this.tableIPID.FILE_FSETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFILE_FSETNull()
            {
                this[this.tableIPID.FILE_FSETColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class IPRGRow : global::System.Data.DataRow
        {
            
            private IPRGDataTable tableIPRG;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IPRGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tableIPRG = ((IPRGDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCA_ID
            {
                get
                {
                    return ((string)(this[this.tableIPRG.LOCA_IDColumn]));
                }
                set
                {
                    this[this.tableIPRG.LOCA_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_TOP
            {
                get
                {
                    return ((string)(this[this.tableIPRG.IPRG_TOPColumn]));
                }
                set
                {
                    this[this.tableIPRG.IPRG_TOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_TESN
            {
                get
                {
                    return ((string)(this[this.tableIPRG.IPRG_TESNColumn]));
                }
                set
                {
                    this[this.tableIPRG.IPRG_TESNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_BASE
            {
                get
                {
                    return ((string)(this[this.tableIPRG.IPRG_BASEColumn]));
                }
                set
                {
                    this[this.tableIPRG.IPRG_BASEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_STG
            {
                get
                {
                    return ((string)(this[this.tableIPRG.IPRG_STGColumn]));
                }
                set
                {
                    this[this.tableIPRG.IPRG_STGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_TYPE
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPRG.IPRG_TYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPRG_TYPE\' in table \'IPRG\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPRG.IPRG_TYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_PRWL
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPRG.IPRG_PRWLColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPRG_PRWL\' in table \'IPRG\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPRG.IPRG_PRWLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_SWAL
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPRG.IPRG_SWALColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPRG_SWAL\' in table \'IPRG\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPRG.IPRG_SWALColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_TDIA
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPRG.IPRG_TDIAColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPRG_TDIA\' in table \'IPRG\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPRG.IPRG_TDIAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_SDIA
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPRG.IPRG_SDIAColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPRG_SDIA\' in table \'IPRG\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPRG.IPRG_SDIAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_IPRM
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPRG.IPRG_IPRMColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPRG_IPRM\' in table \'IPRG\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPRG.IPRG_IPRMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_FLOW
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPRG.IPRG_FLOWColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPRG_FLOW\' in table \'IPRG\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPRG.IPRG_FLOWColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_AWL
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPRG.IPRG_AWLColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPRG_AWL\' in table \'IPRG\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPRG.IPRG_AWLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_HEAD
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPRG.IPRG_HEADColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPRG_HEAD\' in table \'IPRG\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPRG.IPRG_HEADColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_DATE
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPRG.IPRG_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPRG_DATE\' in table \'IPRG\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPRG.IPRG_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_REM
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPRG.IPRG_REMColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPRG_REM\' in table \'IPRG\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPRG.IPRG_REMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_ENV
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPRG.IPRG_ENVColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPRG_ENV\' in table \'IPRG\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPRG.IPRG_ENVColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_METH
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPRG.IPRG_METHColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPRG_METH\' in table \'IPRG\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPRG.IPRG_METHColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_CONT
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPRG.IPRG_CONTColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPRG_CONT\' in table \'IPRG\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPRG.IPRG_CONTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPRG_CRED
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPRG.IPRG_CREDColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPRG_CRED\' in table \'IPRG\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPRG.IPRG_CREDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TEST_STAT
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableIPRG.TEST_STATColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'TEST_STAT\' in table \'IPRG\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableIPRG.TEST_STATColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
