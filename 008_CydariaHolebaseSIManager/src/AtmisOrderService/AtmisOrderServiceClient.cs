/*
 * Typed SOAP calls to an order web service. Each method packs its arguments into an object array
 * in its own parameter order, passes them to the inherited Invoke and casts the first returned
 * element to its response class. Every response class carries an Errors array next to its data, so
 * a caller reads both. Nothing is kept between calls, so the credentials and ids go with every
 * request.
 */
namespace Cydaria.HolebaseSI.Manager.AtmisOrderService {
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client of the AtMis order web service, with the calls AlControlManager makes. The
    /// address is set through Url before use.
    /// </summary>
    [WebServiceBinding(Name = "AtmisOrderServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class AtmisOrderService : SoapHttpClientProtocol {

        /// <summary>
        /// Invoke finds this C# method by the name it is given, so renaming the method means
        /// changing that string too. A SOAP fault comes back as a SoapException rather than as a
        /// response.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetSessionId")]
        public StringResponse GetSessionId(string username, string password) {
            return (StringResponse)this.Invoke("GetSessionId", new object[] { username, password })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetCustomersV5AGS")]
        public CustomersResponse GetCustomersV5AGS(string username, string password, int labId) {
            return (CustomersResponse)this.Invoke("GetCustomersV5AGS", new object[] { username, password, labId })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetProjectsV5AGS")]
        public ProjectsResponse GetProjectsV5AGS(string username, string password, int labId, string customerId) {
            return (ProjectsResponse)this.Invoke("GetProjectsV5AGS", new object[] { username, password, labId, customerId })[0];
        }

        /// <summary>
        /// The array follows this method's parameter order, which puts the customer id first and
        /// the credentials last, unlike GetCustomersV5AGS.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetNewOrderID")]
        public OrderResponse GetNewOrderID(string customerId, int labId, string username, string password) {
            return (OrderResponse)this.Invoke("GetNewOrderID", new object[] { customerId, labId, username, password })[0];
        }

        /// <summary>
        /// orderId is an int but OrderResponse.OrderID is a string, so an id from GetNewOrderID
        /// such as "1234" has to be parsed to 1234 before it goes here.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/SubmitAGS4Order")]
        public OrderStatusResponse SubmitAGS4Order(string ags, string customerId, int labId, string username, string password, int orderId) {
            return (OrderStatusResponse)this.Invoke("SubmitAGS4Order", new object[] { ags, customerId, labId, username, password, orderId })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetOrderStatus")]
        public OrderStatusResponse GetOrderStatus(int orderId, string customerId, int labId, string username, string password) {
            return (OrderStatusResponse)this.Invoke("GetOrderStatus", new object[] { orderId, customerId, labId, username, password })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAGS4Results")]
        public OrderResultsResponse GetAGS4Results(int orderId, string customerId, int labId, string username, string password) {
            return (OrderResultsResponse)this.Invoke("GetAGS4Results", new object[] { orderId, customerId, labId, username, password })[0];
        }
    }

    public partial class StringResponse {
        public string[] Errors { get; set; }
    }

    public partial class Customer {
        public string CustomerID { get; set; }
        public string CustomerName { get; set; }
    }

    public partial class CustomersResponse {
        public string[] Errors { get; set; }
        public Customer[] Customers { get; set; }
    }

    public partial class Project {
        public string ExternalName { get; set; }
        public string Name { get; set; }
    }

    public partial class ProjectsResponse {
        public string[] Errors { get; set; }
        public Project[] Projects { get; set; }
    }

    public partial class OrderResponse {
        public string[] Errors { get; set; }
        public string OrderID { get; set; }
    }

    public partial class OrderStatus {
        public string StatusName { get; set; }
    }

    public partial class OrderStatusResponse {
        public string[] Errors { get; set; }
        /// <summary>
        /// This is an array, so reading StatusName means picking an element and handling an empty
        /// or null array.
        /// </summary>
        public OrderStatus[] OrderStatus { get; set; }
    }

    public partial class OrderResultsResponse {
        public string[] Errors { get; set; }
        /// <summary>
        /// The results arrive as one XML string, which the caller parses.
        /// </summary>
        public string OrderResultsListXML { get; set; }
    }
}
