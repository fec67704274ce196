/*
 * Completion arguments for asynchronous calls to the order service. Each class passes the error,
 * the cancellation flag and the caller's state to AsyncCompletedEventArgs and keeps the raw
 * results array in a private field. None of these classes reads that field back. Every constructor
 * is internal, so only code in this assembly creates them. Seven of the names match synchronous
 * calls of the client, such as GetSessionId and SubmitAGS4Order.
 */
namespace Cydaria.HolebaseSI.Manager.AtmisOrderService {
    using System;
    using System.ComponentModel;

    /// <remarks/>
    public partial class GetCustomersCompletedEventArgs : AsyncCompletedEventArgs {
        
        /// <summary>
        /// The array reference is stored as given, not copied, so later writes to the same array by
        /// its creator show through here.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// A non-null exception means the operation failed, and cancelled set means it was stopped.
        /// The base class exposes these as Error and Cancelled, and exposes userState as UserState
        /// for telling overlapping calls apart.
        /// </summary>
        internal GetCustomersCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Nothing here checks results, so a null array is kept as null.
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class GetProductListCompletedEventArgs : AsyncCompletedEventArgs {
        
        /// <summary>
        /// Only the type name differs from the class above.
        /// </summary>
        private object[] results;
        
        internal GetProductListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class GetProductListWithVersionCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetProductListWithVersionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class GetNewOrderIDCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// This class pairs by name with the client's GetNewOrderID, whose synchronous result is an
        /// OrderResponse; here the result stays an untyped object array.
        /// </summary>
        internal GetNewOrderIDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class ApproveOrderCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ApproveOrderCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class GetOrderStatusCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Code that reads results would first need to call the base RaiseExceptionIfNecessary,
        /// which throws when an exception was passed in or the call was cancelled.
        /// </summary>
        internal GetOrderStatusCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class GetOrderStatusesCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetOrderStatusesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class GetOrderStatusesFromDaysCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// The field holds the array as handed in, so an empty array and a null one stay distinct.
        /// </summary>
        internal GetOrderStatusesFromDaysCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class DeleteOrderCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeleteOrderCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class GetOrderResultsCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetOrderResultsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class GetOrderResultsWithVersionCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetOrderResultsWithVersionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class GetAGS4ResultsCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// This class pairs with GetAGS4Results, whose synchronous form returns the results as an
        /// XML string inside OrderResultsResponse.
        /// </summary>
        internal GetAGS4ResultsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class GetPdfReportCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetPdfReportCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class GetProjectsV5AGSCompletedEventArgs : AsyncCompletedEventArgs {
        
        /// <summary>
        /// This class pairs with GetProjectsV5AGS. The customer id that the synchronous call takes
        /// is not kept here; only what is passed in is kept.
        /// </summary>
        private object[] results;
        
        internal GetProjectsV5AGSCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class GetCustomersV5AGSCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// GetCustomersV5AGS and the plain GetCustomers class above are separate types, so a
        /// handler for one cannot take the other's arguments.
        /// </summary>
        internal GetCustomersV5AGSCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class SubmitOrderCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Because the constructor is internal, code in another assembly cannot build these
        /// arguments directly.
        /// </summary>
        internal SubmitOrderCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class SubmitAGS4OrderCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// This class pairs with SubmitAGS4Order. The partial keyword lets other declarations of
        /// this class in the same assembly add members.
        /// </summary>
        internal SubmitAGS4OrderCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class GetSuiteCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSuiteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class SendOrderCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SendOrderCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class GetSuite2CompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// The base class keeps userState as given, so one handler can serve several pending calls
        /// and tell them apart by that object.
        /// </summary>
        internal GetSuite2CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class UploadContainersCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// userState may be null; AsyncCompletedEventArgs accepts that.
        /// </summary>
        internal UploadContainersCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <remarks/>
    public partial class GetSessionIdCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// This class pairs with GetSessionId, whose synchronous form returns a StringResponse.
        /// </summary>
        internal GetSessionIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // As in every class here, the field is private and nothing after this assignment
            // changes it.
            this.results = results;
        }
    }
    
}
