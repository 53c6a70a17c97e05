namespace MMBounceManager.AdService {
    using System;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.adplacement.example/", ConfigurationName="AdService.AdChannelServiceSoap")]
    public interface AdChannelServiceSoap {
        [System.ServiceModel.OperationContractAttribute(Action="http://www.adplacement.example/GetPlaceSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable GetPlaceSettings(long productID, string appAreaCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.adplacement.example/GetPlaceAds", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable GetPlaceAds(long productID, long sectionID, long placeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.adplacement.example/GetPlaceFixedAds", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable GetPlaceFixedAds(long productID, long sectionID, long placeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.adplacement.example/GetPlaceRotationAds", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable GetPlaceRotationAds(long productID, long sectionID, long placeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.adplacement.example/GetPlacePOPUPAds", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable GetPlacePOPUPAds(long productID, long sectionID, long placeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.adplacement.example/GetPlacePOPUPAdsByEvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable GetPlacePOPUPAdsByEvent(long productID, long sectionID, long placeID, int eventid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.adplacement.example/GetPlacePOPUPFixedAdsByEvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable GetPlacePOPUPFixedAdsByEvent(long productID, long sectionID, long placeID, int eventid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.adplacement.example/GetPlacePOPUPRotatedAdsByEvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable GetPlacePOPUPRotatedAdsByEvent(long productID, long sectionID, long placeID, int eventid);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AdChannelServiceSoapClient : System.ServiceModel.ClientBase<AdChannelServiceSoap>, AdChannelServiceSoap {
        
        public AdChannelServiceSoapClient() {
        }
        
        public AdChannelServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AdChannelServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AdChannelServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AdChannelServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Data.DataTable GetPlaceSettings(long productID, string appAreaCode) {
            return base.Channel.GetPlaceSettings(productID, appAreaCode);
        }
        
        public System.Data.DataTable GetPlaceAds(long productID, long sectionID, long placeID) {
            return base.Channel.GetPlaceAds(productID, sectionID, placeID);
        }
        
        public System.Data.DataTable GetPlaceFixedAds(long productID, long sectionID, long placeID) {
            return base.Channel.GetPlaceFixedAds(productID, sectionID, placeID);
        }
        
        public System.Data.DataTable GetPlaceRotationAds(long productID, long sectionID, long placeID) {
            return base.Channel.GetPlaceRotationAds(productID, sectionID, placeID);
        }
        
        public System.Data.DataTable GetPlacePOPUPAds(long productID, long sectionID, long placeID) {
            return base.Channel.GetPlacePOPUPAds(productID, sectionID, placeID);
        }
        
        public System.Data.DataTable GetPlacePOPUPAdsByEvent(long productID, long sectionID, long placeID, int eventid) {
            return base.Channel.GetPlacePOPUPAdsByEvent(productID, sectionID, placeID, eventid);
        }
        
        public System.Data.DataTable GetPlacePOPUPFixedAdsByEvent(long productID, long sectionID, long placeID, int eventid) {
            return base.Channel.GetPlacePOPUPFixedAdsByEvent(productID, sectionID, placeID, eventid);
        }
        
        public System.Data.DataTable GetPlacePOPUPRotatedAdsByEvent(long productID, long sectionID, long placeID, int eventid) {
            return base.Channel.GetPlacePOPUPRotatedAdsByEvent(productID, sectionID, placeID, eventid);
        }
    }
}
