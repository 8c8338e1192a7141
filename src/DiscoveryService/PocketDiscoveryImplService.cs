/*
 * Calls a remote discovery service over SOAP in RPC style, with one C# method for each remote
 * operation. Each operation comes as a blocking call plus a Begin/End pair, and all three forms
 * pass the operation name and an argument array to the base SoapHttpClientProtocol. The base class
 * serializes the request, sends it to the endpoint in Url, and returns the reply as an object
 * array whose first item is the result. Url starts at a fixed default, and callers replace it
 * before calling. The three registerService overloads are told apart by their MessageName values,
 * and the names passed to Invoke must match those values.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
namespace RFID_registry_app.DiscoveryService {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="pocketDiscoveryServiceSoapBinding", Namespace="http://127.0.0.1:8080/axis/services/pocketDiscoveryService")]
    public class PocketDiscoveryImplService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public PocketDiscoveryImplService() {
            // This is only a default. Each caller in RFID_scanner sets Url to the address typed
            // into the form before it calls, so editing this line does not change where those
            // calls go.
            this.Url = "http://127.0.0.1:8080/axis/services/pocketDiscoveryService";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://127.0.0.1:8080/axis/services/pocketDiscoveryService", ResponseNamespace="http://127.0.0.1:8080/axis/services/pocketDiscoveryService")]
        [return: System.Xml.Serialization.SoapElementAttribute("getServiceReturn")]
        public string getService(string searchString) {
            // Invoke blocks until the reply arrives. A fault returned by the service surfaces as a
            // SoapException and a transport failure as another exception, so callers have to catch
            // both.
            object[] results = this.Invoke("getService", new object[] {
                        searchString});
            // The reply carries a single return value, which is taken from the first slot and cast
            // to the type the remote operation declares.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BegingetService(string searchString, System.AsyncCallback callback, object asyncState) {
            // Starts the same call without blocking. The callback runs when the reply arrives, and
            // asyncState comes back unchanged in the IAsyncResult.
            return this.BeginInvoke("getService", new object[] {
                        searchString}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndgetService(System.IAsyncResult asyncResult) {
            // EndInvoke must receive the IAsyncResult returned by the matching Begin call. It
            // waits if the reply has not arrived yet, and any fault from the call is thrown here
            // rather than in Begin.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://127.0.0.1:8080/axis/services/pocketDiscoveryService", ResponseNamespace="http://127.0.0.1:8080/axis/services/pocketDiscoveryService")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeServiceReturn")]
        public bool removeService(string removeString) {
            // Same pattern as getService, except that the reply value is cast to bool.
            object[] results = this.Invoke("removeService", new object[] {
                        removeString});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginremoveService(string removeString, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeService", new object[] {
                        removeString}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndremoveService(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://127.0.0.1:8080/axis/services/pocketDiscoveryService", ResponseNamespace="http://127.0.0.1:8080/axis/services/pocketDiscoveryService")]
        [return: System.Xml.Serialization.SoapElementAttribute("registerServiceReturn")]
        public bool registerService(string tagId, string uuId, string name, string type, string protocol, string descriptionUrl, 
                [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)] string serviceUrl, [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)] string owner) {
            // The array must follow the order of this method's parameters, because Invoke pairs
            // each item with the parameter in the same position. serviceUrl and owner are marked
            // nullable, so a null value is written as an explicit nil element.
            object[] results = this.Invoke("registerService", new object[] {
                        tagId,
                        uuId,
                        name,
                        type,
                        protocol,
                        descriptionUrl,
                        serviceUrl,
                        owner});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginregisterService(string tagId, string uuId, string name, string type, string protocol, string descriptionUrl, string serviceUrl, string owner, System.AsyncCallback callback, object asyncState) {
            // This Begin form has no nullable attributes of its own. BeginInvoke looks up the
            // operation by name, so the serialization settings come from the blocking
            // eight-argument registerService above.
            return this.BeginInvoke("registerService", new object[] {
                        tagId,
                        uuId,
                        name,
                        type,
                        protocol,
                        descriptionUrl,
                        serviceUrl,
                        owner}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndregisterService(System.IAsyncResult asyncResult) {
            // Must be given the IAsyncResult from BeginregisterService, not from the other Begin
            // methods.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="registerService1")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://127.0.0.1:8080/axis/services/pocketDiscoveryService", ResponseNamespace="http://127.0.0.1:8080/axis/services/pocketDiscoveryService")]
        [return: System.Xml.Serialization.SoapElementAttribute("registerServiceReturn")]
        public bool registerService(string url) {
            // Invoke finds the operation by its MessageName, so this overload has to pass
            // "registerService1". Passing "registerService" would select the eight-argument
            // operation instead.
            object[] results = this.Invoke("registerService1", new object[] {
                        url});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginregisterService1(string url, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("registerService1", new object[] {
                        url}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndregisterService1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://127.0.0.1:8080/axis/services/pocketDiscoveryService", ResponseNamespace="http://127.0.0.1:8080/axis/services/pocketDiscoveryService")]
        [System.Web.Services.WebMethodAttribute(MessageName="registerService2")]
        [return: System.Xml.Serialization.SoapElementAttribute("registerServiceReturn")]
        public bool registerService(string tagId, string url) {
            // Uses "registerService2" for the same reason. RFID_scanner calls this overload with a
            // tag's id and the text read from that tag.
            object[] results = this.Invoke("registerService2", new object[] {
                        tagId,
                        url});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginregisterService2(string tagId, string url, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("registerService2", new object[] {
                        tagId,
                        url}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndregisterService2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://127.0.0.1:8080/axis/services/pocketDiscoveryService", ResponseNamespace="http://127.0.0.1:8080/axis/services/pocketDiscoveryService")]
        [return: System.Xml.Serialization.SoapElementAttribute("registerDiscoveryServiceReturn")]
        public bool registerDiscoveryService(string url) {
            // RFID_scanner calls this with text read from a tag and shows the returned bool to the
            // user as success or failure.
            object[] results = this.Invoke("registerDiscoveryService", new object[] {
                        url});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginregisterDiscoveryService(string url, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("registerDiscoveryService", new object[] {
                        url}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndregisterDiscoveryService(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://127.0.0.1:8080/axis/services/pocketDiscoveryService", ResponseNamespace="http://127.0.0.1:8080/axis/services/pocketDiscoveryService")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInfoAboutServiceReturn")]
        public string[] getInfoAboutService(string url) {
            object[] results = this.Invoke("getInfoAboutService", new object[] {
                        url});
            // This is the only operation whose reply value is an array, and the whole string[] is
            // cast from the first slot.
            return ((string[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BegingetInfoAboutService(string url, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getInfoAboutService", new object[] {
                        url}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndgetInfoAboutService(System.IAsyncResult asyncResult) {
            // Pairs only with BegingetInfoAboutService; the cast matches the array type of that
            // operation.
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
    }
}
