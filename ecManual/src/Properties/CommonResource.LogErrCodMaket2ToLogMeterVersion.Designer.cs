namespace ARM.Properties
{

    public partial class CommonResource
    {
        public static string logErrCodMaket2
        {
            get
            {
                return ResourceManager.GetString("logErrCodMaket2", resourceCulture);
            }
        }

        public static string logErrConnect
        {
            get
            {
                return ResourceManager.GetString("logErrConnect", resourceCulture);
            }
        }

        public static string logErrCreatePacket
        {
            get
            {
                return ResourceManager.GetString("logErrCreatePacket", resourceCulture);
            }
        }

        public static string logErrCreateSaveFile
        {
            get
            {
                return ResourceManager.GetString("logErrCreateSaveFile", resourceCulture);
            }
        }

        public static string logErrCritic
        {
            get
            {
                return ResourceManager.GetString("logErrCritic", resourceCulture);
            }
        }

        public static string logErrDataFider
        {
            get
            {
                return ResourceManager.GetString("logErrDataFider", resourceCulture);
            }
        }

        public static string logErrDataParse
        {
            get
            {
                return ResourceManager.GetString("logErrDataParse", resourceCulture);
            }
        }

        public static string logErrDateLetter
        {
            get
            {
                return ResourceManager.GetString("logErrDateLetter", resourceCulture);
            }
        }

        public static string logErrDelArcRecord
        {
            get
            {
                return ResourceManager.GetString("logErrDelArcRecord", resourceCulture);
            }
        }

        public static string logErrDelLinkFider
        {
            get
            {
                return ResourceManager.GetString("logErrDelLinkFider", resourceCulture);
            }
        }

        public static string logErrDelRecord
        {
            get
            {
                return ResourceManager.GetString("logErrDelRecord", resourceCulture);
            }
        }

        public static string logErrDelTask
        {
            get
            {
                return ResourceManager.GetString("logErrDelTask", resourceCulture);
            }
        }

        public static string logErrDog
        {
            get
            {
                return ResourceManager.GetString("logErrDog", resourceCulture);
            }
        }

        public static string logErrFindLetter
        {
            get
            {
                return ResourceManager.GetString("logErrFindLetter", resourceCulture);
            }
        }

        public static string logErrGetBalance
        {
            get
            {
                return ResourceManager.GetString("logErrGetBalance", resourceCulture);
            }
        }

        public static string logErrGetBalanceGroup
        {
            get
            {
                return ResourceManager.GetString("logErrGetBalanceGroup", resourceCulture);
            }
        }

        public static string logErrGetData
        {
            get
            {
                return ResourceManager.GetString("logErrGetData", resourceCulture);
            }
        }

        public static string logErrGetKodFinish
        {
            get
            {
                return ResourceManager.GetString("logErrGetKodFinish", resourceCulture);
            }
        }

        public static string logErrGetKodStart
        {
            get
            {
                return ResourceManager.GetString("logErrGetKodStart", resourceCulture);
            }
        }

        public static string logErrHandSh
        {
            get
            {
                return ResourceManager.GetString("logErrHandSh", resourceCulture);
            }
        }

        public static string logErrHandSh2
        {
            get
            {
                return ResourceManager.GetString("logErrHandSh2", resourceCulture);
            }
        }

        public static string logErrNBReq
        {
            get
            {
                return ResourceManager.GetString("logErrNBReq", resourceCulture);
            }
        }

        public static string logErrNextBlock
        {
            get
            {
                return ResourceManager.GetString("logErrNextBlock", resourceCulture);
            }
        }

        public static string logErrorAddNewPort
        {
            get
            {
                return ResourceManager.GetString("logErrorAddNewPort", resourceCulture);
            }
        }

        public static string logErrorGettingLogs
        {
            get
            {
                return ResourceManager.GetString("logErrorGettingLogs", resourceCulture);
            }
        }

        public static string logErrorInData
        {
            get
            {
                return ResourceManager.GetString("logErrorInData", resourceCulture);
            }
        }

        public static string logErrorInitListFiles
        {
            get
            {
                return ResourceManager.GetString("logErrorInitListFiles", resourceCulture);
            }
        }

        public static string logErrorMeterConnect
        {
            get
            {
                return ResourceManager.GetString("logErrorMeterConnect", resourceCulture);
            }
        }

        public static string logErrorMeterListCreate
        {
            get
            {
                return ResourceManager.GetString("logErrorMeterListCreate", resourceCulture);
            }
        }

        public static string logErrorPacketWrite
        {
            get
            {
                return ResourceManager.GetString("logErrorPacketWrite", resourceCulture);
            }
        }

        public static string logErrorReadCurrData
        {
            get
            {
                return ResourceManager.GetString("logErrorReadCurrData", resourceCulture);
            }
        }

        public static string logErrorReadPacket
        {
            get
            {
                return ResourceManager.GetString("logErrorReadPacket", resourceCulture);
            }
        }

        public static string logErrorReadParam
        {
            get
            {
                return ResourceManager.GetString("logErrorReadParam", resourceCulture);
            }
        }

        public static string logErrorSumAutoread
        {
            get
            {
                return ResourceManager.GetString("logErrorSumAutoread", resourceCulture);
            }
        }

        public static string logErrorUpdatePort
        {
            get
            {
                return ResourceManager.GetString("logErrorUpdatePort", resourceCulture);
            }
        }

        public static string logErrPacket
        {
            get
            {
                return ResourceManager.GetString("logErrPacket", resourceCulture);
            }
        }

        public static string logErrPacketType
        {
            get
            {
                return ResourceManager.GetString("logErrPacketType", resourceCulture);
            }
        }

        public static string logErrPackLLC
        {
            get
            {
                return ResourceManager.GetString("logErrPackLLC", resourceCulture);
            }
        }

        public static string logErrParam
        {
            get
            {
                return ResourceManager.GetString("logErrParam", resourceCulture);
            }
        }

        public static string logErrProcMaket
        {
            get
            {
                return ResourceManager.GetString("logErrProcMaket", resourceCulture);
            }
        }

        public static string logErrReadListTask
        {
            get
            {
                return ResourceManager.GetString("logErrReadListTask", resourceCulture);
            }
        }

        public static string logErrReceivePass
        {
            get
            {
                return ResourceManager.GetString("logErrReceivePass", resourceCulture);
            }
        }

        public static string logErrReceivePass1
        {
            get
            {
                return ResourceManager.GetString("logErrReceivePass1", resourceCulture);
            }
        }

        public static string logErrReceivePass2
        {
            get
            {
                return ResourceManager.GetString("logErrReceivePass2", resourceCulture);
            }
        }

        public static string logErrReceivePass3
        {
            get
            {
                return ResourceManager.GetString("logErrReceivePass3", resourceCulture);
            }
        }

        public static string logErrRunConnModule
        {
            get
            {
                return ResourceManager.GetString("logErrRunConnModule", resourceCulture);
            }
        }

        public static string logErrRunFile
        {
            get
            {
                return ResourceManager.GetString("logErrRunFile", resourceCulture);
            }
        }

        public static string logErrSaveAlias
        {
            get
            {
                return ResourceManager.GetString("logErrSaveAlias", resourceCulture);
            }
        }

        public static string logErrSaveFile
        {
            get
            {
                return ResourceManager.GetString("logErrSaveFile", resourceCulture);
            }
        }

        public static string logErrWriteSaveFile
        {
            get
            {
                return ResourceManager.GetString("logErrWriteSaveFile", resourceCulture);
            }
        }

        public static string logESignError
        {
            get
            {
                return ResourceManager.GetString("logESignError", resourceCulture);
            }
        }

        public static string logEventsError
        {
            get
            {
                return ResourceManager.GetString("logEventsError", resourceCulture);
            }
        }

        public static string logEventsFileStart
        {
            get
            {
                return ResourceManager.GetString("logEventsFileStart", resourceCulture);
            }
        }

        public static string logEventsLimit
        {
            get
            {
                return ResourceManager.GetString("logEventsLimit", resourceCulture);
            }
        }

        public static string logEventsLimitValue
        {
            get
            {
                return ResourceManager.GetString("logEventsLimitValue", resourceCulture);
            }
        }

        public static string logEventsLimitValue2
        {
            get
            {
                return ResourceManager.GetString("logEventsLimitValue2", resourceCulture);
            }
        }

        public static string logEventsNew
        {
            get
            {
                return ResourceManager.GetString("logEventsNew", resourceCulture);
            }
        }

        public static string logEventsPercent
        {
            get
            {
                return ResourceManager.GetString("logEventsPercent", resourceCulture);
            }
        }

        public static string logEventsPlay
        {
            get
            {
                return ResourceManager.GetString("logEventsPlay", resourceCulture);
            }
        }

        public static string logEventsSMS
        {
            get
            {
                return ResourceManager.GetString("logEventsSMS", resourceCulture);
            }
        }

        public static string logEventUseCkeck
        {
            get
            {
                return ResourceManager.GetString("logEventUseCkeck", resourceCulture);
            }
        }

        public static string logExceptCode
        {
            get
            {
                return ResourceManager.GetString("logExceptCode", resourceCulture);
            }
        }

        public static string logExecQuery
        {
            get
            {
                return ResourceManager.GetString("logExecQuery", resourceCulture);
            }
        }

        public static string logExecRemoteCommand
        {
            get
            {
                return ResourceManager.GetString("logExecRemoteCommand", resourceCulture);
            }
        }

        public static string logExecReport
        {
            get
            {
                return ResourceManager.GetString("logExecReport", resourceCulture);
            }
        }

        public static string logExistRec
        {
            get
            {
                return ResourceManager.GetString("logExistRec", resourceCulture);
            }
        }

        public static string logFailRemove
        {
            get
            {
                return ResourceManager.GetString("logFailRemove", resourceCulture);
            }
        }

        public static string logFeedersFound
        {
            get
            {
                return ResourceManager.GetString("logFeedersFound", resourceCulture);
            }
        }

        public static string logFileLoadErr
        {
            get
            {
                return ResourceManager.GetString("logFileLoadErr", resourceCulture);
            }
        }

        public static string logFileLoadError
        {
            get
            {
                return ResourceManager.GetString("logFileLoadError", resourceCulture);
            }
        }

        public static string logFileLoading
        {
            get
            {
                return ResourceManager.GetString("logFileLoading", resourceCulture);
            }
        }

        public static string logFileOperationError
        {
            get
            {
                return ResourceManager.GetString("logFileOperationError", resourceCulture);
            }
        }

        public static string logFillError
        {
            get
            {
                return ResourceManager.GetString("logFillError", resourceCulture);
            }
        }

        public static string logFillMeterCommPrognosis
        {
            get
            {
                return ResourceManager.GetString("logFillMeterCommPrognosis", resourceCulture);
            }
        }

        public static string logFillMeterCommPrognosisDr
        {
            get
            {
                return ResourceManager.GetString("logFillMeterCommPrognosisDr", resourceCulture);
            }
        }

        public static string logFillMeterData
        {
            get
            {
                return ResourceManager.GetString("logFillMeterData", resourceCulture);
            }
        }

        public static string logFillMeterTechPrognosis
        {
            get
            {
                return ResourceManager.GetString("logFillMeterTechPrognosis", resourceCulture);
            }
        }

        public static string logFillStruct
        {
            get
            {
                return ResourceManager.GetString("logFillStruct", resourceCulture);
            }
        }

        public static string logFindAttachOk
        {
            get
            {
                return ResourceManager.GetString("logFindAttachOk", resourceCulture);
            }
        }

        public static string logFindMaketOk
        {
            get
            {
                return ResourceManager.GetString("logFindMaketOk", resourceCulture);
            }
        }

        public static string logFindMarkerStart
        {
            get
            {
                return ResourceManager.GetString("logFindMarkerStart", resourceCulture);
            }
        }

        public static string logFinishFileNotFound
        {
            get
            {
                return ResourceManager.GetString("logFinishFileNotFound", resourceCulture);
            }
        }

        public static string logFinishProtocol
        {
            get
            {
                return ResourceManager.GetString("logFinishProtocol", resourceCulture);
            }
        }

        public static string logFixError
        {
            get
            {
                return ResourceManager.GetString("logFixError", resourceCulture);
            }
        }

        public static string logFlowmeter
        {
            get
            {
                return ResourceManager.GetString("logFlowmeter", resourceCulture);
            }
        }

        public static string logFormMaket
        {
            get
            {
                return ResourceManager.GetString("logFormMaket", resourceCulture);
            }
        }

        public static string logFormulaUpdate
        {
            get
            {
                return ResourceManager.GetString("logFormulaUpdate", resourceCulture);
            }
        }

        public static string logForSend
        {
            get
            {
                return ResourceManager.GetString("logForSend", resourceCulture);
            }
        }

        public static string logFoundChanelPeriod
        {
            get
            {
                return ResourceManager.GetString("logFoundChanelPeriod", resourceCulture);
            }
        }

        public static string logFoundNewPort
        {
            get
            {
                return ResourceManager.GetString("logFoundNewPort", resourceCulture);
            }
        }

        public static string logGerHourGrFor
        {
            get
            {
                return ResourceManager.GetString("logGerHourGrFor", resourceCulture);
            }
        }

        public static string logGet
        {
            get
            {
                return ResourceManager.GetString("logGet", resourceCulture);
            }
        }

        public static string logGet1
        {
            get
            {
                return ResourceManager.GetString("logGet1", resourceCulture);
            }
        }

        public static string logGetAck
        {
            get
            {
                return ResourceManager.GetString("logGetAck", resourceCulture);
            }
        }

        public static string logGetAnotherDate
        {
            get
            {
                return ResourceManager.GetString("logGetAnotherDate", resourceCulture);
            }
        }

        public static string logGetArhiveDataForDate
        {
            get
            {
                return ResourceManager.GetString("logGetArhiveDataForDate", resourceCulture);
            }
        }

        public static string logGetDataFromTo
        {
            get
            {
                return ResourceManager.GetString("logGetDataFromTo", resourceCulture);
            }
        }

        public static string logGetGrForDate
        {
            get
            {
                return ResourceManager.GetString("logGetGrForDate", resourceCulture);
            }
        }

        public static string logGetMeterInerval
        {
            get
            {
                return ResourceManager.GetString("logGetMeterInerval", resourceCulture);
            }
        }

        public static string logGetMeterInervalError
        {
            get
            {
                return ResourceManager.GetString("logGetMeterInervalError", resourceCulture);
            }
        }

        public static string logGetProfileDataConfig
        {
            get
            {
                return ResourceManager.GetString("logGetProfileDataConfig", resourceCulture);
            }
        }

        public static string logGetQualityParamsFromDb
        {
            get
            {
                return ResourceManager.GetString("logGetQualityParamsFromDb", resourceCulture);
            }
        }

        public static string logGetReadings
        {
            get
            {
                return ResourceManager.GetString("logGetReadings", resourceCulture);
            }
        }

        public static string logGetReq
        {
            get
            {
                return ResourceManager.GetString("logGetReq", resourceCulture);
            }
        }

        public static string logGetReqNextBlock
        {
            get
            {
                return ResourceManager.GetString("logGetReqNextBlock", resourceCulture);
            }
        }

        public static string logGetSerial
        {
            get
            {
                return ResourceManager.GetString("logGetSerial", resourceCulture);
            }
        }

        public static string logGraphsCh
        {
            get
            {
                return ResourceManager.GetString("logGraphsCh", resourceCulture);
            }
        }

        public static string logGrKoef
        {
            get
            {
                return ResourceManager.GetString("logGrKoef", resourceCulture);
            }
        }

        public static string logHandshakeErrorNum
        {
            get
            {
                return ResourceManager.GetString("logHandshakeErrorNum", resourceCulture);
            }
        }

        public static string logHandshakeTry
        {
            get
            {
                return ResourceManager.GetString("logHandshakeTry", resourceCulture);
            }
        }

        public static string logHandshakeWrongPass
        {
            get
            {
                return ResourceManager.GetString("logHandshakeWrongPass", resourceCulture);
            }
        }

        public static string logHandShOK
        {
            get
            {
                return ResourceManager.GetString("logHandShOK", resourceCulture);
            }
        }

        public static string logHashLogout
        {
            get
            {
                return ResourceManager.GetString("logHashLogout", resourceCulture);
            }
        }

        public static string logHaspConnectionLost
        {
            get
            {
                return ResourceManager.GetString("logHaspConnectionLost", resourceCulture);
            }
        }

        public static string logHaspErrorTimeManipulation
        {
            get
            {
                return ResourceManager.GetString("logHaspErrorTimeManipulation", resourceCulture);
            }
        }

        public static string logHaspNotFound
        {
            get
            {
                return ResourceManager.GetString("logHaspNotFound", resourceCulture);
            }
        }

        public static string logHaspReconnected
        {
            get
            {
                return ResourceManager.GetString("logHaspReconnected", resourceCulture);
            }
        }

        public static string logHaveMessages
        {
            get
            {
                return ResourceManager.GetString("logHaveMessages", resourceCulture);
            }
        }

        public static string logIBSUnbalanceMMSMaketStarted
        {
            get
            {
                return ResourceManager.GetString("logIBSUnbalanceMMSMaketStarted", resourceCulture);
            }
        }

        public static string logImportBeg
        {
            get
            {
                return ResourceManager.GetString("logImportBeg", resourceCulture);
            }
        }

        public static string logImportEnd
        {
            get
            {
                return ResourceManager.GetString("logImportEnd", resourceCulture);
            }
        }

        public static string logImportErr
        {
            get
            {
                return ResourceManager.GetString("logImportErr", resourceCulture);
            }
        }

        public static string logIncomingMaketDataIntegration
        {
            get
            {
                return ResourceManager.GetString("logIncomingMaketDataIntegration", resourceCulture);
            }
        }

        public static string logIncorrectAddr
        {
            get
            {
                return ResourceManager.GetString("logIncorrectAddr", resourceCulture);
            }
        }

        public static string logIncorrectCRC
        {
            get
            {
                return ResourceManager.GetString("logIncorrectCRC", resourceCulture);
            }
        }

        public static string logIncorrectPointer
        {
            get
            {
                return ResourceManager.GetString("logIncorrectPointer", resourceCulture);
            }
        }

        public static string logIncorrLength
        {
            get
            {
                return ResourceManager.GetString("logIncorrLength", resourceCulture);
            }
        }

        public static string logInitConnectBad
        {
            get
            {
                return ResourceManager.GetString("logInitConnectBad", resourceCulture);
            }
        }

        public static string logInitConnectOk
        {
            get
            {
                return ResourceManager.GetString("logInitConnectOk", resourceCulture);
            }
        }

        public static string logInitError
        {
            get
            {
                return ResourceManager.GetString("logInitError", resourceCulture);
            }
        }

        public static string logInitMetersError
        {
            get
            {
                return ResourceManager.GetString("logInitMetersError", resourceCulture);
            }
        }

        public static string logInitSucces
        {
            get
            {
                return ResourceManager.GetString("logInitSucces", resourceCulture);
            }
        }

        public static string logInitXml
        {
            get
            {
                return ResourceManager.GetString("logInitXml", resourceCulture);
            }
        }

        public static string logInProc
        {
            get
            {
                return ResourceManager.GetString("logInProc", resourceCulture);
            }
        }

        public static string logIpHaspManag
        {
            get
            {
                return ResourceManager.GetString("logIpHaspManag", resourceCulture);
            }
        }

        public static string logIpNotFound
        {
            get
            {
                return ResourceManager.GetString("logIpNotFound", resourceCulture);
            }
        }

        public static string logIsConnect
        {
            get
            {
                return ResourceManager.GetString("logIsConnect", resourceCulture);
            }
        }

        public static string logKeyAppNotFound
        {
            get
            {
                return ResourceManager.GetString("logKeyAppNotFound", resourceCulture);
            }
        }

        public static string logKeyAppNotFound2
        {
            get
            {
                return ResourceManager.GetString("logKeyAppNotFound2", resourceCulture);
            }
        }

        public static string logKeySerNotFound
        {
            get
            {
                return ResourceManager.GetString("logKeySerNotFound", resourceCulture);
            }
        }

        public static string logKeyTimeNo
        {
            get
            {
                return ResourceManager.GetString("logKeyTimeNo", resourceCulture);
            }
        }

        public static string logKTCh
        {
            get
            {
                return ResourceManager.GetString("logKTCh", resourceCulture);
            }
        }

        public static string logLastCheckDate
        {
            get
            {
                return ResourceManager.GetString("logLastCheckDate", resourceCulture);
            }
        }

        public static string logLastConnectError
        {
            get
            {
                return ResourceManager.GetString("logLastConnectError", resourceCulture);
            }
        }

        public static string logLastDateofData
        {
            get
            {
                return ResourceManager.GetString("logLastDateofData", resourceCulture);
            }
        }

        public static string logLastDBDataIs
        {
            get
            {
                return ResourceManager.GetString("logLastDBDataIs", resourceCulture);
            }
        }

        public static string logLicEc2
        {
            get
            {
                return ResourceManager.GetString("logLicEc2", resourceCulture);
            }
        }

        public static string logLicEcTmp
        {
            get
            {
                return ResourceManager.GetString("logLicEcTmp", resourceCulture);
            }
        }

        public static string logLicSlaveFile
        {
            get
            {
                return ResourceManager.GetString("logLicSlaveFile", resourceCulture);
            }
        }

        public static string logLimitCh
        {
            get
            {
                return ResourceManager.GetString("logLimitCh", resourceCulture);
            }
        }

        public static string logLimitCounters
        {
            get
            {
                return ResourceManager.GetString("logLimitCounters", resourceCulture);
            }
        }

        public static string logLinkMeterRpoint
        {
            get
            {
                return ResourceManager.GetString("logLinkMeterRpoint", resourceCulture);
            }
        }

        public static string logLinkMeterUO
        {
            get
            {
                return ResourceManager.GetString("logLinkMeterUO", resourceCulture);
            }
        }

        public static string logLoadArchiveData
        {
            get
            {
                return ResourceManager.GetString("logLoadArchiveData", resourceCulture);
            }
        }

        public static string logLoadArchiveDataDb
        {
            get
            {
                return ResourceManager.GetString("logLoadArchiveDataDb", resourceCulture);
            }
        }

        public static string logLoadArchiveDataFromDate
        {
            get
            {
                return ResourceManager.GetString("logLoadArchiveDataFromDate", resourceCulture);
            }
        }

        public static string logLoadArchiveDataFromDevice
        {
            get
            {
                return ResourceManager.GetString("logLoadArchiveDataFromDevice", resourceCulture);
            }
        }

        public static string logLoadArchiveDataGetFor
        {
            get
            {
                return ResourceManager.GetString("logLoadArchiveDataGetFor", resourceCulture);
            }
        }

        public static string logLoadArchiveDataLastData
        {
            get
            {
                return ResourceManager.GetString("logLoadArchiveDataLastData", resourceCulture);
            }
        }

        public static string logLoadArchiveDataLastDataMeter
        {
            get
            {
                return ResourceManager.GetString("logLoadArchiveDataLastDataMeter", resourceCulture);
            }
        }

        public static string logLoadArchiveDataNoData
        {
            get
            {
                return ResourceManager.GetString("logLoadArchiveDataNoData", resourceCulture);
            }
        }

        public static string logLoadArchiveFromTo
        {
            get
            {
                return ResourceManager.GetString("logLoadArchiveFromTo", resourceCulture);
            }
        }

        public static string logLoadAutoreadProfile
        {
            get
            {
                return ResourceManager.GetString("logLoadAutoreadProfile", resourceCulture);
            }
        }

        public static string logLoadComlete
        {
            get
            {
                return ResourceManager.GetString("logLoadComlete", resourceCulture);
            }
        }

        public static string logLoadCreateMaket
        {
            get
            {
                return ResourceManager.GetString("logLoadCreateMaket", resourceCulture);
            }
        }

        public static string logLoadCurrent
        {
            get
            {
                return ResourceManager.GetString("logLoadCurrent", resourceCulture);
            }
        }

        public static string logLoadCurrentData
        {
            get
            {
                return ResourceManager.GetString("logLoadCurrentData", resourceCulture);
            }
        }

        public static string logLoadEnergyParam
        {
            get
            {
                return ResourceManager.GetString("logLoadEnergyParam", resourceCulture);
            }
        }

        public static string logLoadEnergyParam2
        {
            get
            {
                return ResourceManager.GetString("logLoadEnergyParam2", resourceCulture);
            }
        }

        public static string logLoadEnergyParamDb
        {
            get
            {
                return ResourceManager.GetString("logLoadEnergyParamDb", resourceCulture);
            }
        }

        public static string logLoadEnergyParamError
        {
            get
            {
                return ResourceManager.GetString("logLoadEnergyParamError", resourceCulture);
            }
        }

        public static string logLoadEnergyParamNotSupport
        {
            get
            {
                return ResourceManager.GetString("logLoadEnergyParamNotSupport", resourceCulture);
            }
        }

        public static string logLoadFileErr
        {
            get
            {
                return ResourceManager.GetString("logLoadFileErr", resourceCulture);
            }
        }

        public static string logLoadLogEventData
        {
            get
            {
                return ResourceManager.GetString("logLoadLogEventData", resourceCulture);
            }
        }

        public static string logLoadLogEventDataDb
        {
            get
            {
                return ResourceManager.GetString("logLoadLogEventDataDb", resourceCulture);
            }
        }

        public static string logLoadLogEventDataError
        {
            get
            {
                return ResourceManager.GetString("logLoadLogEventDataError", resourceCulture);
            }
        }

        public static string logLoadLogEventDataFromDevice
        {
            get
            {
                return ResourceManager.GetString("logLoadLogEventDataFromDevice", resourceCulture);
            }
        }

        public static string logLoadProfileData
        {
            get
            {
                return ResourceManager.GetString("logLoadProfileData", resourceCulture);
            }
        }

        public static string logLoadProfileDataDays
        {
            get
            {
                return ResourceManager.GetString("logLoadProfileDataDays", resourceCulture);
            }
        }

        public static string logLoadProfileDataDb
        {
            get
            {
                return ResourceManager.GetString("logLoadProfileDataDb", resourceCulture);
            }
        }

        public static string logLoadProfileDataFromDate
        {
            get
            {
                return ResourceManager.GetString("logLoadProfileDataFromDate", resourceCulture);
            }
        }

        public static string logLoadProfileDataNotNeed
        {
            get
            {
                return ResourceManager.GetString("logLoadProfileDataNotNeed", resourceCulture);
            }
        }

        public static string logLoadQualityParams
        {
            get
            {
                return ResourceManager.GetString("logLoadQualityParams", resourceCulture);
            }
        }

        public static string logLoadTaskFail
        {
            get
            {
                return ResourceManager.GetString("logLoadTaskFail", resourceCulture);
            }
        }

        public static string logLoadTaskSucc
        {
            get
            {
                return ResourceManager.GetString("logLoadTaskSucc", resourceCulture);
            }
        }

        public static string logLogger
        {
            get
            {
                return ResourceManager.GetString("logLogger", resourceCulture);
            }
        }

        public static string logLogLevelSet
        {
            get
            {
                return ResourceManager.GetString("logLogLevelSet", resourceCulture);
            }
        }

        public static string loglogLoadArchiveDataCount
        {
            get
            {
                return ResourceManager.GetString("loglogLoadArchiveDataCount", resourceCulture);
            }
        }

        public static string logMailBoxEmpty
        {
            get
            {
                return ResourceManager.GetString("logMailBoxEmpty", resourceCulture);
            }
        }

        public static string logMailConnect
        {
            get
            {
                return ResourceManager.GetString("logMailConnect", resourceCulture);
            }
        }

        public static string logMailDeleteError
        {
            get
            {
                return ResourceManager.GetString("logMailDeleteError", resourceCulture);
            }
        }

        public static string logMailerSector
        {
            get
            {
                return ResourceManager.GetString("logMailerSector", resourceCulture);
            }
        }

        public static string logMailFilesFound
        {
            get
            {
                return ResourceManager.GetString("logMailFilesFound", resourceCulture);
            }
        }

        public static string logMailGetMail
        {
            get
            {
                return ResourceManager.GetString("logMailGetMail", resourceCulture);
            }
        }

        public static string logMailInPath
        {
            get
            {
                return ResourceManager.GetString("logMailInPath", resourceCulture);
            }
        }

        public static string logMailMask1
        {
            get
            {
                return ResourceManager.GetString("logMailMask1", resourceCulture);
            }
        }

        public static string logMailMask2
        {
            get
            {
                return ResourceManager.GetString("logMailMask2", resourceCulture);
            }
        }

        public static string logMailMask3
        {
            get
            {
                return ResourceManager.GetString("logMailMask3", resourceCulture);
            }
        }

        public static string logMailMask4
        {
            get
            {
                return ResourceManager.GetString("logMailMask4", resourceCulture);
            }
        }

        public static string logMailMask5
        {
            get
            {
                return ResourceManager.GetString("logMailMask5", resourceCulture);
            }
        }

        public static string logMailParseError
        {
            get
            {
                return ResourceManager.GetString("logMailParseError", resourceCulture);
            }
        }

        public static string logMailReciveError
        {
            get
            {
                return ResourceManager.GetString("logMailReciveError", resourceCulture);
            }
        }

        public static string logMailReciveOK
        {
            get
            {
                return ResourceManager.GetString("logMailReciveOK", resourceCulture);
            }
        }

        public static string logMailReciveProblem1
        {
            get
            {
                return ResourceManager.GetString("logMailReciveProblem1", resourceCulture);
            }
        }

        public static string logMailReciveProblem2
        {
            get
            {
                return ResourceManager.GetString("logMailReciveProblem2", resourceCulture);
            }
        }

        public static string logMailReciveProblem3
        {
            get
            {
                return ResourceManager.GetString("logMailReciveProblem3", resourceCulture);
            }
        }

        public static string logMailWrongSize
        {
            get
            {
                return ResourceManager.GetString("logMailWrongSize", resourceCulture);
            }
        }

        public static string logMaketServNotRun
        {
            get
            {
                return ResourceManager.GetString("logMaketServNotRun", resourceCulture);
            }
        }

        public static string logMaketServNotRunOrBusy
        {
            get
            {
                return ResourceManager.GetString("logMaketServNotRunOrBusy", resourceCulture);
            }
        }

        public static string logManualFill
        {
            get
            {
                return ResourceManager.GetString("logManualFill", resourceCulture);
            }
        }

        public static string logManualMaketNotFirstSector
        {
            get
            {
                return ResourceManager.GetString("logManualMaketNotFirstSector", resourceCulture);
            }
        }

        public static string logManualRequest
        {
            get
            {
                return ResourceManager.GetString("logManualRequest", resourceCulture);
            }
        }

        public static string logManualRequestStop
        {
            get
            {
                return ResourceManager.GetString("logManualRequestStop", resourceCulture);
            }
        }

        public static string logManualSave
        {
            get
            {
                return ResourceManager.GetString("logManualSave", resourceCulture);
            }
        }

        public static string logManualUnFix
        {
            get
            {
                return ResourceManager.GetString("logManualUnFix", resourceCulture);
            }
        }

        public static string logMeterAddress
        {
            get
            {
                return ResourceManager.GetString("logMeterAddress", resourceCulture);
            }
        }

        public static string logMeterAnswer
        {
            get
            {
                return ResourceManager.GetString("logMeterAnswer", resourceCulture);
            }
        }

        public static string logMeterCh
        {
            get
            {
                return ResourceManager.GetString("logMeterCh", resourceCulture);
            }
        }

        public static string logMeterChannel
        {
            get
            {
                return ResourceManager.GetString("logMeterChannel", resourceCulture);
            }
        }

        public static string logMeterClose
        {
            get
            {
                return ResourceManager.GetString("logMeterClose", resourceCulture);
            }
        }

        public static string logMeterCountPlc
        {
            get
            {
                return ResourceManager.GetString("logMeterCountPlc", resourceCulture);
            }
        }

        public static string logMeterEventAttention
        {
            get
            {
                return ResourceManager.GetString("logMeterEventAttention", resourceCulture);
            }
        }

        public static string logMeterFoundSN
        {
            get
            {
                return ResourceManager.GetString("logMeterFoundSN", resourceCulture);
            }
        }

        public static string logMeterInfo
        {
            get
            {
                return ResourceManager.GetString("logMeterInfo", resourceCulture);
            }
        }

        public static string logMeterIntervalNotSupported
        {
            get
            {
                return ResourceManager.GetString("logMeterIntervalNotSupported", resourceCulture);
            }
        }

        public static string logMeterNewTime
        {
            get
            {
                return ResourceManager.GetString("logMeterNewTime", resourceCulture);
            }
        }

        public static string logMeterNotAnswer
        {
            get
            {
                return ResourceManager.GetString("logMeterNotAnswer", resourceCulture);
            }
        }

        public static string logMeterNotFoundOnPoint
        {
            get
            {
                return ResourceManager.GetString("logMeterNotFoundOnPoint", resourceCulture);
            }
        }

        public static string logMeterNumNoLic
        {
            get
            {
                return ResourceManager.GetString("logMeterNumNoLic", resourceCulture);
            }
        }

        public static string logMeterNumNoLicApp
        {
            get
            {
                return ResourceManager.GetString("logMeterNumNoLicApp", resourceCulture);
            }
        }

        public static string logMeterPeriodMin
        {
            get
            {
                return ResourceManager.GetString("logMeterPeriodMin", resourceCulture);
            }
        }

        public static string logMeterRemove
        {
            get
            {
                return ResourceManager.GetString("logMeterRemove", resourceCulture);
            }
        }

        public static string logMeterReplace
        {
            get
            {
                return ResourceManager.GetString("logMeterReplace", resourceCulture);
            }
        }

        public static string logMeterSelected
        {
            get
            {
                return ResourceManager.GetString("logMeterSelected", resourceCulture);
            }
        }

        public static string logMeterSerial
        {
            get
            {
                return ResourceManager.GetString("logMeterSerial", resourceCulture);
            }
        }

        public static string logMeterSyncNewTime
        {
            get
            {
                return ResourceManager.GetString("logMeterSyncNewTime", resourceCulture);
            }
        }

        public static string logMeterType
        {
            get
            {
                return ResourceManager.GetString("logMeterType", resourceCulture);
            }
        }

        public static string logMeterVerion
        {
            get
            {
                return ResourceManager.GetString("logMeterVerion", resourceCulture);
            }
        }

        public static string logMeterVersion
        {
            get
            {
                return ResourceManager.GetString("logMeterVersion", resourceCulture);
            }
        }
    }
}
