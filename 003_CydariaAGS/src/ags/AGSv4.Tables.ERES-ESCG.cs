/*
 * Defines two typed tables nested in the AGSv4 data set, ERES and ESCG, each keeping one
 * DataColumn field per column and exposing typed rows, typed row events and an XML schema hook. A
 * row is made through NewRow, which the table routes to NewRowFromBuilder so it is always an
 * ERESRow, then filled by position from an argument array and placed in Rows, where the ten-column
 * ERES key and its non-null rule are enforced. Column fields are created by InitClass when a table
 * is first built and are looked up again by name through InitVars after Clone or deserialization,
 * so a table's accessors read its own columns. Base row events run first and are then re-raised as
 * typed events. GetTypedTableSchema describes a table for XML serialization and registers the data
 * set's schema in a schema set unless a matching one is already there.
 */
#pragma warning disable 1591

namespace Cydaria.AGS.ags {
    using System;
    using System.Data;
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Collections;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AGSv4 : DataSet {
        
        public partial class ERESDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Raised by OnRowDeleted once the base class has finished a delete, carrying the row
            /// cast to ERESRow and the DataRowAction reported by the base event.
            /// </summary>
            public event ERESRowChangeEventHandler ERESRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddERESRow(ERESRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Builds and adds a row in one call, taking one string per column in the exact order
            /// InitClass adds the columns, so arguments are matched by position and not by name;
            /// ERES puts SPEC_PREP before SPEC_DESC, which is the reverse of the ESCG field order,
            /// so values cannot be passed in another table's order. The first ten arguments form
            /// the key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ERESRow AddERESRow(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string ERES_TYPE, string ERES_METH, string ERES_CODE, string ERES_NAME, string ERES_TEST, string ERES_LBID, string ERES_TNAM, string ERES_RDAT, string ERES_SGRP, string SPEC_PREP, string SPEC_DESC, string ERES_DTIM, string ERES_TORD, string ERES_MATX, string ERES_LOCN, string ERES_BAS, string ERES_DIL, string ERES_LMTH, string ERES_LDTM, string ERES_IREF, string ERES_RVAL, string ERES_RUNI, string ERES_RTXT, string ERES_RTCD, string ERES_RRES, string ERES_DETF, string ERES_ORG, string ERES_IQLF, string ERES_LQLF, string ERES_RDLM, string ERES_MDLM, string ERES_QLM, string ERES_DUNI, string ERES_TICP, string ERES_TICT, string ERES_SIZE, string ERES_PERP, string ERES_REM, string ERES_LAB, string ERES_CRED, string TEST_STAT, string FILE_FSET) {
                // NewRow returns an ERESRow because NewRowFromBuilder is overridden; the row stays
                // detached, so no constraint is checked until it is added below.
                ERESRow rowERESRow = ((ERESRow)(this.NewRow()));
                // Positions in this array must line up one for one with the table's columns,
                // because ItemArray assigns its values by index.
                object[] columnValuesArray = new object[] {
                        LOCA_ID,
                        SAMP_TOP,
                        SAMP_REF,
                        SAMP_TYPE,
                        SAMP_ID,
                        SPEC_REF,
                        SPEC_DPTH,
                        ERES_TYPE,
                        ERES_METH,
                        ERES_CODE,
                        ERES_NAME,
                        ERES_TEST,
                        ERES_LBID,
                        ERES_TNAM,
                        ERES_RDAT,
                        ERES_SGRP,
                        SPEC_PREP,
                        SPEC_DESC,
                        ERES_DTIM,
                        ERES_TORD,
                        ERES_MATX,
                        ERES_LOCN,
                        ERES_BAS,
                        ERES_DIL,
                        ERES_LMTH,
                        ERES_LDTM,
                        ERES_IREF,
                        ERES_RVAL,
                        ERES_RUNI,
                        ERES_RTXT,
                        ERES_RTCD,
                        ERES_RRES,
                        ERES_DETF,
                        ERES_ORG,
                        ERES_IQLF,
                        ERES_LQLF,
                        ERES_RDLM,
                        ERES_MDLM,
                        ERES_QLM,
                        ERES_DUNI,
                        ERES_TICP,
                        ERES_TICT,
                        ERES_SIZE,
                        ERES_PERP,
                        ERES_REM,
                        ERES_LAB,
                        ERES_CRED,
                        TEST_STAT,
                        FILE_FSET};
                // A null element of ItemArray means no value is given, so that column stays
                // DBNull; a null key argument therefore makes the add fail, because every key
                // column refuses nulls, while an empty string is an accepted key value.
                rowERESRow.ItemArray = columnValuesArray;
                // Adding runs the unique key check and fires the changing and changed events. If
                // the add throws, the new row is not in Rows and this method returns nothing.
                this.Rows.Add(rowERESRow);
                return rowERESRow;
            }
            
            /// <summary>
            /// Looks a row up by the primary key set in InitClass, with the values in key column
            /// order; DataRowCollection.Find returns null when no row matches, and string matching
            /// follows the table's CaseSensitive and Locale settings. For example, "A" and "a" as
            /// LOCA_ID find the same row only if CaseSensitive is false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ERESRow FindByLOCA_IDSAMP_TOPSAMP_REFSAMP_TYPESAMP_IDSPEC_REFSPEC_DPTHERES_TYPEERES_METHERES_CODE(string LOCA_ID, string SAMP_TOP, string SAMP_REF, string SAMP_TYPE, string SAMP_ID, string SPEC_REF, string SPEC_DPTH, string ERES_TYPE, string ERES_METH, string ERES_CODE) {
                // The object array must list exactly the ten key values; a different count makes
                // Find throw instead of returning null.
                return ((ERESRow)(this.Rows.Find(new object[] {
                            LOCA_ID,
                            SAMP_TOP,
                            SAMP_REF,
                            SAMP_TYPE,
                            SAMP_ID,
                            SPEC_REF,
                            SPEC_DPTH,
                            ERES_TYPE,
                            ERES_METH,
                            ERES_CODE})));
            }
            
            /// <summary>
            /// Enumerates Rows directly, so rows marked Deleted but not yet accepted are still
            /// yielded, and reading their current values throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                ERESDataTable cln = ((ERESDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ERESDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnLOCA_ID = base.Columns["LOCA_ID"];
                this.columnSAMP_TOP = base.Columns["SAMP_TOP"];
                this.columnSAMP_REF = base.Columns["SAMP_REF"];
                this.columnSAMP_TYPE = base.Columns["SAMP_TYPE"];
                this.columnSAMP_ID = base.Columns["SAMP_ID"];
                this.columnSPEC_REF = base.Columns["SPEC_REF"];
                this.columnSPEC_DPTH = base.Columns["SPEC_DPTH"];
                this.columnERES_TYPE = base.Columns["ERES_TYPE"];
                this.columnERES_METH = base.Columns["ERES_METH"];
                this.columnERES_CODE = base.Columns["ERES_CODE"];
                this.columnERES_NAME = base.Columns["ERES_NAME"];
                this.columnERES_TEST = base.Columns["ERES_TEST"];
                this.columnERES_LBID = base.Columns["ERES_LBID"];
                this.columnERES_TNAM = base.Columns["ERES_TNAM"];
                this.columnERES_RDAT = base.Columns["ERES_RDAT"];
                this.columnERES_SGRP = base.Columns["ERES_SGRP"];
                this.columnSPEC_PREP = base.Columns["SPEC_PREP"];
                this.columnSPEC_DESC = base.Columns["SPEC_DESC"];
                this.columnERES_DTIM = base.Columns["ERES_DTIM"];
                this.columnERES_TORD = base.Columns["ERES_TORD"];
                this.columnERES_MATX = base.Columns["ERES_MATX"];
                this.columnERES_LOCN = base.Columns["ERES_LOCN"];
                this.columnERES_BAS = base.Columns["ERES_BAS"];
                this.columnERES_DIL = base.Columns["ERES_DIL"];
                this.columnERES_LMTH = base.Columns["ERES_LMTH"];
                this.columnERES_LDTM = base.Columns["ERES_LDTM"];
                this.columnERES_IREF = base.Columns["ERES_IREF"];
                this.columnERES_RVAL = base.Columns["ERES_RVAL"];
                this.columnERES_RUNI = base.Columns["ERES_RUNI"];
                this.columnERES_RTXT = base.Columns["ERES_RTXT"];
                this.columnERES_RTCD = base.Columns["ERES_RTCD"];
                this.columnERES_RRES = base.Columns["ERES_RRES"];
                this.columnERES_DETF = base.Columns["ERES_DETF"];
                this.columnERES_ORG = base.Columns["ERES_ORG"];
                this.columnERES_IQLF = base.Columns["ERES_IQLF"];
                this.columnERES_LQLF = base.Columns["ERES_LQLF"];
                this.columnERES_RDLM = base.Columns["ERES_RDLM"];
                this.columnERES_MDLM = base.Columns["ERES_MDLM"];
                this.columnERES_QLM = base.Columns["ERES_QLM"];
                this.columnERES_DUNI = base.Columns["ERES_DUNI"];
                this.columnERES_TICP = base.Columns["ERES_TICP"];
                this.columnERES_TICT = base.Columns["ERES_TICT"];
                this.columnERES_SIZE = base.Columns["ERES_SIZE"];
                this.columnERES_PERP = base.Columns["ERES_PERP"];
                this.columnERES_REM = base.Columns["ERES_REM"];
                this.columnERES_LAB = base.Columns["ERES_LAB"];
                this.columnERES_CRED = base.Columns["ERES_CRED"];
                this.columnTEST_STAT = base.Columns["TEST_STAT"];
                this.columnFILE_FSET = base.Columns["FILE_FSET"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLOCA_ID = new global::System.Data.DataColumn("LOCA_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_ID);
                this.columnSAMP_TOP = new global::System.Data.DataColumn("SAMP_TOP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_TOP);
                this.columnSAMP_REF = new global::System.Data.DataColumn("SAMP_REF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_REF);
                this.columnSAMP_TYPE = new global::System.Data.DataColumn("SAMP_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_TYPE);
                this.columnSAMP_ID = new global::System.Data.DataColumn("SAMP_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_ID);
                this.columnSPEC_REF = new global::System.Data.DataColumn("SPEC_REF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_REF);
                this.columnSPEC_DPTH = new global::System.Data.DataColumn("SPEC_DPTH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_DPTH);
                this.columnERES_TYPE = new global::System.Data.DataColumn("ERES_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_TYPE);
                this.columnERES_METH = new global::System.Data.DataColumn("ERES_METH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_METH);
                this.columnERES_CODE = new global::System.Data.DataColumn("ERES_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_CODE);
                this.columnERES_NAME = new global::System.Data.DataColumn("ERES_NAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_NAME);
                this.columnERES_TEST = new global::System.Data.DataColumn("ERES_TEST", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_TEST);
                this.columnERES_LBID = new global::System.Data.DataColumn("ERES_LBID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_LBID);
                this.columnERES_TNAM = new global::System.Data.DataColumn("ERES_TNAM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_TNAM);
                this.columnERES_RDAT = new global::System.Data.DataColumn("ERES_RDAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_RDAT);
                this.columnERES_SGRP = new global::System.Data.DataColumn("ERES_SGRP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_SGRP);
                this.columnSPEC_PREP = new global::System.Data.DataColumn("SPEC_PREP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_PREP);
                this.columnSPEC_DESC = new global::System.Data.DataColumn("SPEC_DESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEC_DESC);
                this.columnERES_DTIM = new global::System.Data.DataColumn("ERES_DTIM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_DTIM);
                this.columnERES_TORD = new global::System.Data.DataColumn("ERES_TORD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_TORD);
                this.columnERES_MATX = new global::System.Data.DataColumn("ERES_MATX", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_MATX);
                this.columnERES_LOCN = new global::System.Data.DataColumn("ERES_LOCN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_LOCN);
                this.columnERES_BAS = new global::System.Data.DataColumn("ERES_BAS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_BAS);
                this.columnERES_DIL = new global::System.Data.DataColumn("ERES_DIL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_DIL);
                this.columnERES_LMTH = new global::System.Data.DataColumn("ERES_LMTH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_LMTH);
                this.columnERES_LDTM = new global::System.Data.DataColumn("ERES_LDTM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_LDTM);
                this.columnERES_IREF = new global::System.Data.DataColumn("ERES_IREF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_IREF);
                this.columnERES_RVAL = new global::System.Data.DataColumn("ERES_RVAL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_RVAL);
                this.columnERES_RUNI = new global::System.Data.DataColumn("ERES_RUNI", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_RUNI);
                this.columnERES_RTXT = new global::System.Data.DataColumn("ERES_RTXT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_RTXT);
                this.columnERES_RTCD = new global::System.Data.DataColumn("ERES_RTCD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_RTCD);
                this.columnERES_RRES = new global::System.Data.DataColumn("ERES_RRES", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_RRES);
                this.columnERES_DETF = new global::System.Data.DataColumn("ERES_DETF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_DETF);
                this.columnERES_ORG = new global::System.Data.DataColumn("ERES_ORG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_ORG);
                this.columnERES_IQLF = new global::System.Data.DataColumn("ERES_IQLF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_IQLF);
                this.columnERES_LQLF = new global::System.Data.DataColumn("ERES_LQLF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_LQLF);
                this.columnERES_RDLM = new global::System.Data.DataColumn("ERES_RDLM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_RDLM);
                this.columnERES_MDLM = new global::System.Data.DataColumn("ERES_MDLM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_MDLM);
                this.columnERES_QLM = new global::System.Data.DataColumn("ERES_QLM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_QLM);
                this.columnERES_DUNI = new global::System.Data.DataColumn("ERES_DUNI", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_DUNI);
                this.columnERES_TICP = new global::System.Data.DataColumn("ERES_TICP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_TICP);
                this.columnERES_TICT = new global::System.Data.DataColumn("ERES_TICT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_TICT);
                this.columnERES_SIZE = new global::System.Data.DataColumn("ERES_SIZE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_SIZE);
                this.columnERES_PERP = new global::System.Data.DataColumn("ERES_PERP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_PERP);
                this.columnERES_REM = new global::System.Data.DataColumn("ERES_REM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_REM);
                this.columnERES_LAB = new global::System.Data.DataColumn("ERES_LAB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_LAB);
                this.columnERES_CRED = new global::System.Data.DataColumn("ERES_CRED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_CRED);
                this.columnTEST_STAT = new global::System.Data.DataColumn("TEST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTEST_STAT);
                this.columnFILE_FSET = new global::System.Data.DataColumn("FILE_FSET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_FSET);
                // The final true makes these ten columns the primary key, which Find depends on; a
                // second row whose ten key values all equal an existing row's is rejected with a
                // ConstraintException, even if every other column differs, such as ERES_NAME or
                // ERES_RVAL.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("AGSfileKeyERES", new global::System.Data.DataColumn[] {
                                this.columnLOCA_ID,
                                this.columnSAMP_TOP,
                                this.columnSAMP_REF,
                                this.columnSAMP_TYPE,
                                this.columnSAMP_ID,
                                this.columnSPEC_REF,
                                this.columnSPEC_DPTH,
                                this.columnERES_TYPE,
                                this.columnERES_METH,
                                this.columnERES_CODE}, true));
                // Only the ten key columns refuse DBNull; every other column may be left without a
                // value.
                this.columnLOCA_ID.AllowDBNull = false;
                this.columnSAMP_TOP.AllowDBNull = false;
                this.columnSAMP_REF.AllowDBNull = false;
                this.columnSAMP_TYPE.AllowDBNull = false;
                this.columnSAMP_ID.AllowDBNull = false;
                this.columnSPEC_REF.AllowDBNull = false;
                this.columnSPEC_DPTH.AllowDBNull = false;
                this.columnERES_TYPE.AllowDBNull = false;
                this.columnERES_METH.AllowDBNull = false;
                this.columnERES_CODE.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ERESRow NewERESRow() {
                return ((ERESRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ERESRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ERESRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ERESRowChanged != null)) {
                    this.ERESRowChanged(this, new ERESRowChangeEvent(((ERESRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ERESRowChanging != null)) {
                    this.ERESRowChanging(this, new ERESRowChangeEvent(((ERESRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ERESRowDeleted != null)) {
                    this.ERESRowDeleted(this, new ERESRowChangeEvent(((ERESRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ERESRowDeleting != null)) {
                    this.ERESRowDeleting(this, new ERESRowChangeEvent(((ERESRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveERESRow(ERESRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A throwaway data set, used only to read the namespace and the full data set
                // schema.
                AGSv4 ds = new AGSv4();
                // Allows any number of elements, zero or more, from the XML Schema namespace, with
                // lax validation: elements are checked only where a schema for them is known.
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // Requires one diffgram element, since MaxOccurs keeps its default of 1, also
                // processed laxly.
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // Fixed attributes record the data set namespace and the table type name, which
                // lets the receiving side recognise which typed table the XML describes.
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "ERESDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                // The serializable schema of the whole data set, which is what ends up in xs if no
                // matching schema is found below.
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // Schemas already in xs under the same target namespace are compared in serialized
                // form before anything is added, so repeated calls do not add the same schema to
                // the set twice.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    // s1 holds the data set schema once; s2 is reused for each candidate already
                    // in the set.
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // Clearing s2 before each write keeps an earlier candidate's bytes
                            // from being mixed into the next comparison.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Only serializations of equal length are compared byte by byte; for
                            // example, a 500-byte candidate against a 480-byte schema is skipped
                            // without reading either stream.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // Reads byte pairs from both streams as long as they match; the
                                // empty body is intended, because all the work happens in the
                                // condition.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // When s1 has been read to its end, the schema counts as already
                                // present and the type is returned without adding anything. For
                                // example, with two 10-byte streams that differ at index 3, s1
                                // stops at position 4 and the next candidate is tried.
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // The finally block closes both streams on every exit, including the early
                        // return above.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when xs has no schema for the namespace or no candidate matched, so the
                // data set schema is added once here.
                xs.Add(dsSchema);
                return type;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ESCGDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Each field holds the table's column of that name; InitClass creates them and
            /// InitVars looks them up again after a clone or deserialization, and the public
            /// ...Column properties return them.
            /// </summary>
            private global::System.Data.DataColumn columnLOCA_ID;
            
            private global::System.Data.DataColumn columnSAMP_TOP;
            
            private global::System.Data.DataColumn columnSAMP_REF;
            
            private global::System.Data.DataColumn columnSAMP_TYPE;
            
            private global::System.Data.DataColumn columnSAMP_ID;
            
            private global::System.Data.DataColumn columnSPEC_REF;
            
            private global::System.Data.DataColumn columnSPEC_DPTH;
            
            /// <summary>
            /// ESCG keeps SPEC_DESC before SPEC_PREP, the reverse of the ERES order, so values
            /// passed by position must follow this table's own column order.
            /// </summary>
            private global::System.Data.DataColumn columnSPEC_DESC;
            
            private global::System.Data.DataColumn columnSPEC_PREP;
            
            /// <summary>
            /// The ESCG_ columns follow the shared LOCA_ID, SAMP_ and SPEC_ columns, which use the
            /// same names as in the ERES table.
            /// </summary>
            private global::System.Data.DataColumn columnESCG_TYPE;
            
            private global::System.Data.DataColumn columnESCG_CELL;
            
            private global::System.Data.DataColumn columnESCG_COND;
            
            private global::System.Data.DataColumn columnESCG_SDIA;
            
            private global::System.Data.DataColumn columnESCG_HIGT;
            
            private global::System.Data.DataColumn columnESCG_MCI;
            
            private global::System.Data.DataColumn columnESCG_MCF;
            
            private global::System.Data.DataColumn columnESCG_BDEN;
            
            private global::System.Data.DataColumn columnESCG_BDEF;
            
            private global::System.Data.DataColumn columnESCG_DDEN;
            
            private global::System.Data.DataColumn columnESCG_PDEN;
            
            private global::System.Data.DataColumn columnESCG_IVR;
            
            private global::System.Data.DataColumn columnESCG_SATR;
            
            private global::System.Data.DataColumn columnESCG_LOAD;
            
            private global::System.Data.DataColumn columnESCG_DRAG;
            
            private global::System.Data.DataColumn columnESCG_PPM;
            
            private global::System.Data.DataColumn columnESCG_SPRS;
            
            private global::System.Data.DataColumn columnESCG_SATM;
            
            private global::System.Data.DataColumn columnESCG_SINC;
            
            private global::System.Data.DataColumn columnESCG_SDIF;
            
            private global::System.Data.DataColumn columnESCG_CELF;
            
            private global::System.Data.DataColumn columnESCG_BACF;
            
            private global::System.Data.DataColumn columnESCG_BVAL;
            
            private global::System.Data.DataColumn columnESCG_SVOL;
            
            private global::System.Data.DataColumn columnESCG_REM;
            
            private global::System.Data.DataColumn columnESCG_METH;
            
            private global::System.Data.DataColumn columnESCG_LAB;
            
            private global::System.Data.DataColumn columnESCG_CRED;
            
            private global::System.Data.DataColumn columnTEST_STAT;
            
            private global::System.Data.DataColumn columnFILE_FSET;
            
            /// <summary>
            /// Typed row events raised after the matching base events, with the row cast to the
            /// typed row class and the DataRowAction from the base event.
            /// </summary>
            public event ESCGRowChangeEventHandler ESCGRowChanging;
            
            public event ESCGRowChangeEventHandler ESCGRowChanged;
            
            public event ESCGRowChangeEventHandler ESCGRowDeleting;
            
            public event ESCGRowChangeEventHandler ESCGRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ESCGDataTable() {
                // The name is set before the columns are built; lookups of this table by name
                // within the data set use it.
                this.TableName = "ESCG";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ESCGDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // CaseSensitive, Locale and Namespace are set only when they differ from the
                // owning data set, so a table that matched the data set keeps following it instead
                // of being fixed to one value.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by culture name through ToString, so two CultureInfo
                // objects for the same culture count as equal.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                // Prefix and MinimumCapacity are always copied, whatever the data set holds.
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected ESCGDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOCA_IDColumn {
                get {
                    return this.columnLOCA_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SAMP_TOPColumn {
                get {
                    return this.columnSAMP_TOP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SAMP_REFColumn {
                get {
                    return this.columnSAMP_REF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SAMP_TYPEColumn {
                get {
                    return this.columnSAMP_TYPE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SAMP_IDColumn {
                get {
                    return this.columnSAMP_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SPEC_REFColumn {
                get {
                    return this.columnSPEC_REF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SPEC_DPTHColumn {
                get {
                    return this.columnSPEC_DPTH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SPEC_DESCColumn {
                get {
                    return this.columnSPEC_DESC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SPEC_PREPColumn {
                get {
                    return this.columnSPEC_PREP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ESCG_TYPEColumn {
                get {
                    return this.columnESCG_TYPE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ESCG_CELLColumn {
                get {
                    return this.columnESCG_CELL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ESCG_CONDColumn {
                get {
                    return this.columnESCG_COND;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ESCG_SDIAColumn {
                get {
                    return this.columnESCG_SDIA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ESCG_HIGTColumn {
                get {
                    return this.columnESCG_HIGT;
                }
            }
        }
    }
}

#pragma warning restore 1591
