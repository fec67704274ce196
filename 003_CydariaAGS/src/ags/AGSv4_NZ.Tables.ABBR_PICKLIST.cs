namespace Cydaria.AGS.ags {
    public partial class AGSv4_NZ : global::System.Data.DataSet {
        public partial class ABBR_PICKLISTDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event ABBR_PICKLISTRowChangeEventHandler ABBR_PICKLISTRowDeleting;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event ABBR_PICKLISTRowChangeEventHandler ABBR_PICKLISTRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void AddABBR_PICKLISTRow(ABBR_PICKLISTRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ABBR_PICKLISTRow AddABBR_PICKLISTRow(string ARTW_TYPE, string BKFL_LEG, string CBRG_COND, string CMPG_MOLD, string CMPG_TYPE, string CONG_COND, string CONG_TYPE, string DICT_STAT, string DICT_TYPE, string DISC_TERM, string DPRG_TYPE, string ERES_BAS, string ERES_CODE, string ERES_LOCN, string ERES_MATX, string ERES_RTCD, string ERES_RTYP, string ESCG_COND, string ESCG_TYPE, string FILE_DOCT, string FRST_COND, string GCHM_CODE, string GCHM_TTYP, string GEOL_BGS, string GEOL_GEO2, string GEOL_GEOL, string GEOL_LEG, string GRAT_TYPE, string HDPH_TYPE, string ICBR_TYPE, string ISPT_TYPE, string IVAN_TYPE, string LBST_STAT, string LDEN_COND, string LDEN_SMTY, string LDEN_TYPE, string LOCA_GREF, string LOCA_STAT, string LOCA_TYPE, string LPDN_TYPE, string MOND_TYPE, string MONG_TYPE, string PIPE_TYPE, string PMTG_TYPE, string PTST_CELL, string PTST_COND, string RPLT_PLTF, string RUCS_ETYP, string SAMP_TYPE, string SCPG_TYPE, string SHBG_COND, string SHBG_TYPE, string SUCT_COND, string TREG_COND, string TREG_TYPE, string TRIG_COND, string TRIG_TYPE, string WETH_SCH, string WETH_SYS) {
                ABBR_PICKLISTRow rowABBR_PICKLISTRow = ((ABBR_PICKLISTRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ARTW_TYPE,
                        BKFL_LEG,
                        CBRG_COND,
                        CMPG_MOLD,
                        CMPG_TYPE,
                        CONG_COND,
                        CONG_TYPE,
                        DICT_STAT,
                        DICT_TYPE,
                        DISC_TERM,
                        DPRG_TYPE,
                        ERES_BAS,
                        ERES_CODE,
                        ERES_LOCN,
                        ERES_MATX,
                        ERES_RTCD,
                        ERES_RTYP,
                        ESCG_COND,
                        ESCG_TYPE,
                        FILE_DOCT,
                        FRST_COND,
                        GCHM_CODE,
                        GCHM_TTYP,
                        GEOL_BGS,
                        GEOL_GEO2,
                        GEOL_GEOL,
                        GEOL_LEG,
                        GRAT_TYPE,
                        HDPH_TYPE,
                        ICBR_TYPE,
                        ISPT_TYPE,
                        IVAN_TYPE,
                        LBST_STAT,
                        LDEN_COND,
                        LDEN_SMTY,
                        LDEN_TYPE,
                        LOCA_GREF,
                        LOCA_STAT,
                        LOCA_TYPE,
                        LPDN_TYPE,
                        MOND_TYPE,
                        MONG_TYPE,
                        PIPE_TYPE,
                        PMTG_TYPE,
                        PTST_CELL,
                        PTST_COND,
                        RPLT_PLTF,
                        RUCS_ETYP,
                        SAMP_TYPE,
                        SCPG_TYPE,
                        SHBG_COND,
                        SHBG_TYPE,
                        SUCT_COND,
                        TREG_COND,
                        TREG_TYPE,
                        TRIG_COND,
                        TRIG_TYPE,
                        WETH_SCH,
                        WETH_SYS};
                rowABBR_PICKLISTRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowABBR_PICKLISTRow);
                return rowABBR_PICKLISTRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ABBR_PICKLISTDataTable cln = ((ABBR_PICKLISTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ABBR_PICKLISTDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnARTW_TYPE = base.Columns["ARTW_TYPE"];
                this.columnBKFL_LEG = base.Columns["BKFL_LEG"];
                this.columnCBRG_COND = base.Columns["CBRG_COND"];
                this.columnCMPG_MOLD = base.Columns["CMPG_MOLD"];
                this.columnCMPG_TYPE = base.Columns["CMPG_TYPE"];
                this.columnCONG_COND = base.Columns["CONG_COND"];
                this.columnCONG_TYPE = base.Columns["CONG_TYPE"];
                this.columnDICT_STAT = base.Columns["DICT_STAT"];
                this.columnDICT_TYPE = base.Columns["DICT_TYPE"];
                this.columnDISC_TERM = base.Columns["DISC_TERM"];
                this.columnDPRG_TYPE = base.Columns["DPRG_TYPE"];
                this.columnERES_BAS = base.Columns["ERES_BAS"];
                this.columnERES_CODE = base.Columns["ERES_CODE"];
                this.columnERES_LOCN = base.Columns["ERES_LOCN"];
                this.columnERES_MATX = base.Columns["ERES_MATX"];
                this.columnERES_RTCD = base.Columns["ERES_RTCD"];
                this.columnERES_RTYP = base.Columns["ERES_RTYP"];
                this.columnESCG_COND = base.Columns["ESCG_COND"];
                this.columnESCG_TYPE = base.Columns["ESCG_TYPE"];
                this.columnFILE_DOCT = base.Columns["FILE_DOCT"];
                this.columnFRST_COND = base.Columns["FRST_COND"];
                this.columnGCHM_CODE = base.Columns["GCHM_CODE"];
                this.columnGCHM_TTYP = base.Columns["GCHM_TTYP"];
                this.columnGEOL_BGS = base.Columns["GEOL_BGS"];
                this.columnGEOL_GEO2 = base.Columns["GEOL_GEO2"];
                this.columnGEOL_GEOL = base.Columns["GEOL_GEOL"];
                this.columnGEOL_LEG = base.Columns["GEOL_LEG"];
                this.columnGRAT_TYPE = base.Columns["GRAT_TYPE"];
                this.columnHDPH_TYPE = base.Columns["HDPH_TYPE"];
                this.columnICBR_TYPE = base.Columns["ICBR_TYPE"];
                this.columnISPT_TYPE = base.Columns["ISPT_TYPE"];
                this.columnIVAN_TYPE = base.Columns["IVAN_TYPE"];
                this.columnLBST_STAT = base.Columns["LBST_STAT"];
                this.columnLDEN_COND = base.Columns["LDEN_COND"];
                this.columnLDEN_SMTY = base.Columns["LDEN_SMTY"];
                this.columnLDEN_TYPE = base.Columns["LDEN_TYPE"];
                this.columnLOCA_GREF = base.Columns["LOCA_GREF"];
                this.columnLOCA_STAT = base.Columns["LOCA_STAT"];
                this.columnLOCA_TYPE = base.Columns["LOCA_TYPE"];
                this.columnLPDN_TYPE = base.Columns["LPDN_TYPE"];
                this.columnMOND_TYPE = base.Columns["MOND_TYPE"];
                this.columnMONG_TYPE = base.Columns["MONG_TYPE"];
                this.columnPIPE_TYPE = base.Columns["PIPE_TYPE"];
                this.columnPMTG_TYPE = base.Columns["PMTG_TYPE"];
                this.columnPTST_CELL = base.Columns["PTST_CELL"];
                this.columnPTST_COND = base.Columns["PTST_COND"];
                this.columnRPLT_PLTF = base.Columns["RPLT_PLTF"];
                this.columnRUCS_ETYP = base.Columns["RUCS_ETYP"];
                this.columnSAMP_TYPE = base.Columns["SAMP_TYPE"];
                this.columnSCPG_TYPE = base.Columns["SCPG_TYPE"];
                this.columnSHBG_COND = base.Columns["SHBG_COND"];
                this.columnSHBG_TYPE = base.Columns["SHBG_TYPE"];
                this.columnSUCT_COND = base.Columns["SUCT_COND"];
                this.columnTREG_COND = base.Columns["TREG_COND"];
                this.columnTREG_TYPE = base.Columns["TREG_TYPE"];
                this.columnTRIG_COND = base.Columns["TRIG_COND"];
                this.columnTRIG_TYPE = base.Columns["TRIG_TYPE"];
                this.columnWETH_SCH = base.Columns["WETH_SCH"];
                this.columnWETH_SYS = base.Columns["WETH_SYS"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnARTW_TYPE = new global::System.Data.DataColumn("ARTW_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnARTW_TYPE);
                this.columnBKFL_LEG = new global::System.Data.DataColumn("BKFL_LEG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBKFL_LEG);
                this.columnCBRG_COND = new global::System.Data.DataColumn("CBRG_COND", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCBRG_COND);
                this.columnCMPG_MOLD = new global::System.Data.DataColumn("CMPG_MOLD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPG_MOLD);
                this.columnCMPG_TYPE = new global::System.Data.DataColumn("CMPG_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCMPG_TYPE);
                this.columnCONG_COND = new global::System.Data.DataColumn("CONG_COND", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_COND);
                this.columnCONG_TYPE = new global::System.Data.DataColumn("CONG_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCONG_TYPE);
                this.columnDICT_STAT = new global::System.Data.DataColumn("DICT_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDICT_STAT);
                this.columnDICT_TYPE = new global::System.Data.DataColumn("DICT_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDICT_TYPE);
                this.columnDISC_TERM = new global::System.Data.DataColumn("DISC_TERM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDISC_TERM);
                this.columnDPRG_TYPE = new global::System.Data.DataColumn("DPRG_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDPRG_TYPE);
                this.columnERES_BAS = new global::System.Data.DataColumn("ERES_BAS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_BAS);
                this.columnERES_CODE = new global::System.Data.DataColumn("ERES_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_CODE);
                this.columnERES_LOCN = new global::System.Data.DataColumn("ERES_LOCN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_LOCN);
                this.columnERES_MATX = new global::System.Data.DataColumn("ERES_MATX", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_MATX);
                this.columnERES_RTCD = new global::System.Data.DataColumn("ERES_RTCD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_RTCD);
                this.columnERES_RTYP = new global::System.Data.DataColumn("ERES_RTYP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnERES_RTYP);
                this.columnESCG_COND = new global::System.Data.DataColumn("ESCG_COND", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnESCG_COND);
                this.columnESCG_TYPE = new global::System.Data.DataColumn("ESCG_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnESCG_TYPE);
                this.columnFILE_DOCT = new global::System.Data.DataColumn("FILE_DOCT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFILE_DOCT);
                this.columnFRST_COND = new global::System.Data.DataColumn("FRST_COND", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFRST_COND);
                this.columnGCHM_CODE = new global::System.Data.DataColumn("GCHM_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGCHM_CODE);
                this.columnGCHM_TTYP = new global::System.Data.DataColumn("GCHM_TTYP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGCHM_TTYP);
                this.columnGEOL_BGS = new global::System.Data.DataColumn("GEOL_BGS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGEOL_BGS);
                this.columnGEOL_GEO2 = new global::System.Data.DataColumn("GEOL_GEO2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGEOL_GEO2);
                this.columnGEOL_GEOL = new global::System.Data.DataColumn("GEOL_GEOL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGEOL_GEOL);
                this.columnGEOL_LEG = new global::System.Data.DataColumn("GEOL_LEG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGEOL_LEG);
                this.columnGRAT_TYPE = new global::System.Data.DataColumn("GRAT_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRAT_TYPE);
                this.columnHDPH_TYPE = new global::System.Data.DataColumn("HDPH_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHDPH_TYPE);
                this.columnICBR_TYPE = new global::System.Data.DataColumn("ICBR_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnICBR_TYPE);
                this.columnISPT_TYPE = new global::System.Data.DataColumn("ISPT_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPT_TYPE);
                this.columnIVAN_TYPE = new global::System.Data.DataColumn("IVAN_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIVAN_TYPE);
                this.columnLBST_STAT = new global::System.Data.DataColumn("LBST_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLBST_STAT);
                this.columnLDEN_COND = new global::System.Data.DataColumn("LDEN_COND", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLDEN_COND);
                this.columnLDEN_SMTY = new global::System.Data.DataColumn("LDEN_SMTY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLDEN_SMTY);
                this.columnLDEN_TYPE = new global::System.Data.DataColumn("LDEN_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLDEN_TYPE);
                this.columnLOCA_GREF = new global::System.Data.DataColumn("LOCA_GREF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_GREF);
                this.columnLOCA_STAT = new global::System.Data.DataColumn("LOCA_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_STAT);
                this.columnLOCA_TYPE = new global::System.Data.DataColumn("LOCA_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCA_TYPE);
                this.columnLPDN_TYPE = new global::System.Data.DataColumn("LPDN_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLPDN_TYPE);
                this.columnMOND_TYPE = new global::System.Data.DataColumn("MOND_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMOND_TYPE);
                this.columnMONG_TYPE = new global::System.Data.DataColumn("MONG_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMONG_TYPE);
                this.columnPIPE_TYPE = new global::System.Data.DataColumn("PIPE_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIPE_TYPE);
                this.columnPMTG_TYPE = new global::System.Data.DataColumn("PMTG_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPMTG_TYPE);
                this.columnPTST_CELL = new global::System.Data.DataColumn("PTST_CELL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_CELL);
                this.columnPTST_COND = new global::System.Data.DataColumn("PTST_COND", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTST_COND);
                this.columnRPLT_PLTF = new global::System.Data.DataColumn("RPLT_PLTF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRPLT_PLTF);
                this.columnRUCS_ETYP = new global::System.Data.DataColumn("RUCS_ETYP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRUCS_ETYP);
                this.columnSAMP_TYPE = new global::System.Data.DataColumn("SAMP_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAMP_TYPE);
                this.columnSCPG_TYPE = new global::System.Data.DataColumn("SCPG_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCPG_TYPE);
                this.columnSHBG_COND = new global::System.Data.DataColumn("SHBG_COND", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSHBG_COND);
                this.columnSHBG_TYPE = new global::System.Data.DataColumn("SHBG_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSHBG_TYPE);
                this.columnSUCT_COND = new global::System.Data.DataColumn("SUCT_COND", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSUCT_COND);
                this.columnTREG_COND = new global::System.Data.DataColumn("TREG_COND", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTREG_COND);
                this.columnTREG_TYPE = new global::System.Data.DataColumn("TREG_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTREG_TYPE);
                this.columnTRIG_COND = new global::System.Data.DataColumn("TRIG_COND", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRIG_COND);
                this.columnTRIG_TYPE = new global::System.Data.DataColumn("TRIG_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRIG_TYPE);
                this.columnWETH_SCH = new global::System.Data.DataColumn("WETH_SCH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWETH_SCH);
                this.columnWETH_SYS = new global::System.Data.DataColumn("WETH_SYS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWETH_SYS);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ABBR_PICKLISTRow NewABBR_PICKLISTRow() {
                return ((ABBR_PICKLISTRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ABBR_PICKLISTRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(ABBR_PICKLISTRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ABBR_PICKLISTRowChanged != null)) {
                    this.ABBR_PICKLISTRowChanged(this, new ABBR_PICKLISTRowChangeEvent(((ABBR_PICKLISTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ABBR_PICKLISTRowChanging != null)) {
                    this.ABBR_PICKLISTRowChanging(this, new ABBR_PICKLISTRowChangeEvent(((ABBR_PICKLISTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ABBR_PICKLISTRowDeleted != null)) {
                    this.ABBR_PICKLISTRowDeleted(this, new ABBR_PICKLISTRowChangeEvent(((ABBR_PICKLISTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ABBR_PICKLISTRowDeleting != null)) {
                    this.ABBR_PICKLISTRowDeleting(this, new ABBR_PICKLISTRowChangeEvent(((ABBR_PICKLISTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemoveABBR_PICKLISTRow(ABBR_PICKLISTRow row) {
                this.Rows.Remove(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                AGSv4_NZ ds = new AGSv4_NZ();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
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
    }
}
