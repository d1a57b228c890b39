namespace DranoZa {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources_de_DE {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources_de_DE() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DranoZa.Resources_de-DE", typeof(Resources_de_DE).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string __Close {
            get {
                return ResourceManager.GetString("__Close", resourceCulture);
            }
        }
        
        internal static string __off {
            get {
                return ResourceManager.GetString("__off", resourceCulture);
            }
        }
        
        internal static string __on {
            get {
                return ResourceManager.GetString("__on", resourceCulture);
            }
        }
        
        internal static string __Open {
            get {
                return ResourceManager.GetString("__Open", resourceCulture);
            }
        }
        
        internal static string _alarm_group {
            get {
                return ResourceManager.GetString("_alarm group", resourceCulture);
            }
        }
        
        internal static string _Close {
            get {
                return ResourceManager.GetString("_Close", resourceCulture);
            }
        }
        
        internal static string _CLOSE_SHORT {
            get {
                return ResourceManager.GetString("_CLOSE_SHORT", resourceCulture);
            }
        }
        
        internal static string _default {
            get {
                return ResourceManager.GetString("default", resourceCulture);
            }
        }
        
        internal static string _DURING_UNWINDING {
            get {
                return ResourceManager.GetString("_DURING_UNWINDING", resourceCulture);
            }
        }
        
        internal static string _LOWER_END_POSITION {
            get {
                return ResourceManager.GetString("_LOWER_END_POSITION", resourceCulture);
            }
        }
        
        internal static string _msg_adapter_incompatible {
            get {
                return ResourceManager.GetString("_msg_adapter_incompatible", resourceCulture);
            }
        }
        
        internal static string _none {
            get {
                return ResourceManager.GetString("_none", resourceCulture);
            }
        }
        
        internal static string _Off {
            get {
                return ResourceManager.GetString("_Off", resourceCulture);
            }
        }
        
        internal static string _On {
            get {
                return ResourceManager.GetString("_On", resourceCulture);
            }
        }
        
        internal static string _Open {
            get {
                return ResourceManager.GetString("_Open", resourceCulture);
            }
        }
        
        internal static string _OPEN_SHORT {
            get {
                return ResourceManager.GetString("_OPEN_SHORT", resourceCulture);
            }
        }
        
        internal static string _Serial_Number {
            get {
                return ResourceManager.GetString("_Serial Number", resourceCulture);
            }
        }
        
        internal static string _UPPER_END_POSITION {
            get {
                return ResourceManager.GetString("_UPPER_END_POSITION", resourceCulture);
            }
        }
        
        internal static string _Value {
            get {
                return ResourceManager.GetString("_Value", resourceCulture);
            }
        }
        
        internal static string _vent_group {
            get {
                return ResourceManager.GetString("_vent group", resourceCulture);
            }
        }
        
        internal static string Abort__Check_your_cable_ {
            get {
                return ResourceManager.GetString("Abort! Check your cable!", resourceCulture);
            }
        }
        
        internal static string Accept {
            get {
                return ResourceManager.GetString("Accept", resourceCulture);
            }
        }
        
        internal static string Accesses {
            get {
                return ResourceManager.GetString("Accesses", resourceCulture);
            }
        }
        
        internal static string accu_defective {
            get {
                return ResourceManager.GetString("accu defective", resourceCulture);
            }
        }
        
        internal static string accu_ok {
            get {
                return ResourceManager.GetString("accu ok", resourceCulture);
            }
        }
        
        internal static string accu_present {
            get {
                return ResourceManager.GetString("accu present", resourceCulture);
            }
        }
        
        internal static string Activate_SICO_Link_USB {
            get {
                return ResourceManager.GetString("Activate SICO Link USB", resourceCulture);
            }
        }
        
        internal static string active {
            get {
                return ResourceManager.GetString("active", resourceCulture);
            }
        }
        
        internal static string actuator_line_error {
            get {
                return ResourceManager.GetString("actuator line error", resourceCulture);
            }
        }
        
        internal static string Actuators {
            get {
                return ResourceManager.GetString("Actuators", resourceCulture);
            }
        }
        
        internal static string adapter_ok {
            get {
                return ResourceManager.GetString("adapter ok", resourceCulture);
            }
        }
        
        internal static string adapter_ready {
            get {
                return ResourceManager.GetString("adapter ready", resourceCulture);
            }
        }
        
        internal static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        internal static string additional_settings {
            get {
                return ResourceManager.GetString("additional settings", resourceCulture);
            }
        }
        
        internal static string Additional_sheet_for_operating_manual {
            get {
                return ResourceManager.GetString("Additional sheet for operating manual", resourceCulture);
            }
        }
        
        internal static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        internal static string alarm {
            get {
                return ResourceManager.GetString("alarm", resourceCulture);
            }
        }
        
        internal static string alarm_button {
            get {
                return ResourceManager.GetString("alarm button", resourceCulture);
            }
        }
        
        internal static string alarm_close {
            get {
                return ResourceManager.GetString("alarm close", resourceCulture);
            }
        }
        
        internal static string Alarm_Group {
            get {
                return ResourceManager.GetString("Alarm Group", resourceCulture);
            }
        }
        
        internal static string Alarm_Groups {
            get {
                return ResourceManager.GetString("Alarm Groups", resourceCulture);
            }
        }
        
        internal static string alarm_override {
            get {
                return ResourceManager.GetString("alarm override", resourceCulture);
            }
        }
        
        internal static string all_addresses {
            get {
                return ResourceManager.GetString("all addresses", resourceCulture);
            }
        }
        
        internal static string als_PDF_speichern {
            get {
                return ResourceManager.GetString("als PDF speichern", resourceCulture);
            }
        }
        
        internal static string analog_control {
            get {
                return ResourceManager.GetString("analog control", resourceCulture);
            }
        }
        
        internal static string Apply {
            get {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }
        
        internal static string apply_the_new_value {
            get {
                return ResourceManager.GetString("apply the new value", resourceCulture);
            }
        }
        
        internal static string assigned_buttons {
            get {
                return ResourceManager.GetString("assigned buttons", resourceCulture);
            }
        }
        
        internal static string assigned_modules {
            get {
                return ResourceManager.GetString("assigned modules", resourceCulture);
            }
        }
        
        internal static string Attention {
            get {
                return ResourceManager.GetString("Attention", resourceCulture);
            }
        }
        
        internal static string auto_close {
            get {
                return ResourceManager.GetString("auto close", resourceCulture);
            }
        }
        
        internal static string automatic_address {
            get {
                return ResourceManager.GetString("automatic address", resourceCulture);
            }
        }
        
        internal static string automatic_reset {
            get {
                return ResourceManager.GetString("automatic reset", resourceCulture);
            }
        }
        
        internal static string automatic_safety {
            get {
                return ResourceManager.GetString("automatic safety", resourceCulture);
            }
        }
        
        internal static string available_buttons {
            get {
                return ResourceManager.GetString("available buttons", resourceCulture);
            }
        }
        
        internal static string available_modules {
            get {
                return ResourceManager.GetString("available modules", resourceCulture);
            }
        }
        
        internal static string blocked {
            get {
                return ResourceManager.GetString("blocked", resourceCulture);
            }
        }
        
        internal static string break_contact {
            get {
                return ResourceManager.GetString("break contact", resourceCulture);
            }
        }
        
        internal static string broken_packets {
            get {
                return ResourceManager.GetString("broken packets", resourceCulture);
            }
        }
        
        internal static string Bus {
            get {
                return ResourceManager.GetString("Bus", resourceCulture);
            }
        }
        
        internal static string Bus_Commands {
            get {
                return ResourceManager.GetString("Bus Commands", resourceCulture);
            }
        }
        
        internal static string button {
            get {
                return ResourceManager.GetString("button", resourceCulture);
            }
        }
        
        internal static string Buttons {
            get {
                return ResourceManager.GetString("Buttons", resourceCulture);
            }
        }
        
        internal static string Cable_information {
            get {
                return ResourceManager.GetString("Cable information", resourceCulture);
            }
        }
        
        internal static string Cable_valid_for_ {
            get {
                return ResourceManager.GetString("Cable valid for:", resourceCulture);
            }
        }
        
        internal static string Cable_valid_till_ {
            get {
                return ResourceManager.GetString("Cable valid till:", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string central {
            get {
                return ResourceManager.GetString("central", resourceCulture);
            }
        }
        
        internal static string Chain_Actuator {
            get {
                return ResourceManager.GetString("Chain Actuator", resourceCulture);
            }
        }
        
        internal static string changed_during_the_last_configuration {
            get {
                return ResourceManager.GetString("changed during the last configuration", resourceCulture);
            }
        }
        
        internal static string Changing_of_emergency_power_holding_time {
            get {
                return ResourceManager.GetString("Changing of emergency power holding time", resourceCulture);
            }
        }
        
        internal static string charging_active {
            get {
                return ResourceManager.GetString("charging active", resourceCulture);
            }
        }
        
        internal static string charging_circuit_defective {
            get {
                return ResourceManager.GetString("charging circuit defective", resourceCulture);
            }
        }
        
        internal static string Checking_for_an_update {
            get {
                return ResourceManager.GetString("Checking for an update", resourceCulture);
            }
        }
        
        internal static string Choose_active_alarm_groups_for_this_module_ {
            get {
                return ResourceManager.GetString("Choose active alarm groups for this module.", resourceCulture);
            }
        }
        
        internal static string Choose_an_interface {
            get {
                return ResourceManager.GetString("Choose an interface", resourceCulture);
            }
        }
        
        internal static string close {
            get {
                return ResourceManager.GetString("close", resourceCulture);
            }
        }
        
        internal static string close_duration {
            get {
                return ResourceManager.GetString("close duration", resourceCulture);
            }
        }
        
        internal static string closes {
            get {
                return ResourceManager.GetString("closes", resourceCulture);
            }
        }
        
        internal static string closing_contact {
            get {
                return ResourceManager.GetString("closing contact", resourceCulture);
            }
        }
        
        internal static string Code_already_used {
            get {
                return ResourceManager.GetString("Code already used", resourceCulture);
            }
        }
        
        internal static string Code_not_valid {
            get {
                return ResourceManager.GetString("Code not valid", resourceCulture);
            }
        }
        
        internal static string communication_problem {
            get {
                return ResourceManager.GetString("communication problem", resourceCulture);
            }
        }
        
        internal static string Compact_control_unit {
            get {
                return ResourceManager.GetString("Compact control unit", resourceCulture);
            }
        }
        
        internal static string Compact_Control_Units {
            get {
                return ResourceManager.GetString("Compact Control Units", resourceCulture);
            }
        }
        
        internal static string condition {
            get {
                return ResourceManager.GetString("condition", resourceCulture);
            }
        }
        
        internal static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }
        
        internal static string configuration_failed_to_load {
            get {
                return ResourceManager.GetString("configuration failed to load", resourceCulture);
            }
        }
        
        internal static string configuration_loaded {
            get {
                return ResourceManager.GetString("configuration loaded", resourceCulture);
            }
        }
        
        internal static string Configuration_Overview {
            get {
                return ResourceManager.GetString("Configuration Overview", resourceCulture);
            }
        }
        
        internal static string Configurator {
            get {
                return ResourceManager.GetString("Configurator", resourceCulture);
            }
        }
        
        internal static string Configure {
            get {
                return ResourceManager.GetString("Configure", resourceCulture);
            }
        }
        
        internal static string Connect {
            get {
                return ResourceManager.GetString("Connect", resourceCulture);
            }
        }
        
        internal static string connect_or_disconnect_a_device {
            get {
                return ResourceManager.GetString("connect or disconnect a device", resourceCulture);
            }
        }
        
        internal static string connected {
            get {
                return ResourceManager.GetString("connected", resourceCulture);
            }
        }
        
        internal static string connecting {
            get {
                return ResourceManager.GetString("connecting", resourceCulture);
            }
        }
        
        internal static string Connection_error {
            get {
                return ResourceManager.GetString("Connection error", resourceCulture);
            }
        }
        
        internal static string connection_lost {
            get {
                return ResourceManager.GetString("connection lost", resourceCulture);
            }
        }
        
        internal static string connection_problem {
            get {
                return ResourceManager.GetString("connection problem", resourceCulture);
            }
        }
        
        internal static string conservation_charging {
            get {
                return ResourceManager.GetString("conservation charging", resourceCulture);
            }
        }
        
        internal static string contact {
            get {
                return ResourceManager.GetString("contact", resourceCulture);
            }
        }
        
        internal static string Control_units {
            get {
                return ResourceManager.GetString("Control units", resourceCulture);
            }
        }
        
        internal static string count {
            get {
                return ResourceManager.GetString("count", resourceCulture);
            }
        }
        
        internal static string current {
            get {
                return ResourceManager.GetString("current", resourceCulture);
            }
        }
        
        internal static string current_value {
            get {
                return ResourceManager.GetString("current value", resourceCulture);
            }
        }
        
        internal static string Curtain {
            get {
                return ResourceManager.GetString("Curtain", resourceCulture);
            }
        }
        
        internal static string Cycle_counter {
            get {
                return ResourceManager.GetString("Cycle counter", resourceCulture);
            }
        }
        
        internal static string Data {
            get {
                return ResourceManager.GetString("Data", resourceCulture);
            }
        }
        
        internal static string data_input {
            get {
                return ResourceManager.GetString("data input", resourceCulture);
            }
        }
        
        internal static string data_ready {
            get {
                return ResourceManager.GetString("data ready", resourceCulture);
            }
        }
        
        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        internal static string day {
            get {
                return ResourceManager.GetString("day", resourceCulture);
            }
        }
        
        internal static string days {
            get {
                return ResourceManager.GetString("days", resourceCulture);
            }
        }
        
        internal static string default_differs {
            get {
                return ResourceManager.GetString("default differs", resourceCulture);
            }
        }
        
        internal static string default_value {
            get {
                return ResourceManager.GetString("default value", resourceCulture);
            }
        }
        
        internal static string delay {
            get {
                return ResourceManager.GetString("delay", resourceCulture);
            }
        }
        
        internal static string delete_value {
            get {
                return ResourceManager.GetString("delete value", resourceCulture);
            }
        }
        
        internal static string Detected_Module {
            get {
                return ResourceManager.GetString("Detected Module", resourceCulture);
            }
        }
        
        internal static string detecting {
            get {
                return ResourceManager.GetString("detecting", resourceCulture);
            }
        }
        
        internal static string device_connected {
            get {
                return ResourceManager.GetString("device connected", resourceCulture);
            }
        }
        
        internal static string Device_driver_problem_detected {
            get {
                return ResourceManager.GetString("Device driver problem detected", resourceCulture);
            }
        }
        
        internal static string Device_found {
            get {
                return ResourceManager.GetString("Device found", resourceCulture);
            }
        }
        
        internal static string Device_Manager {
            get {
                return ResourceManager.GetString("Device Manager", resourceCulture);
            }
        }
        
        internal static string devices_available {
            get {
                return ResourceManager.GetString("devices available", resourceCulture);
            }
        }
        
        internal static string devices_found {
            get {
                return ResourceManager.GetString("devices found", resourceCulture);
            }
        }
        
        internal static string Diagnostics {
            get {
                return ResourceManager.GetString("Diagnostics", resourceCulture);
            }
        }
        
        internal static string digital_input {
            get {
                return ResourceManager.GetString("digital input", resourceCulture);
            }
        }
        
        internal static string Digital_Inputs {
            get {
                return ResourceManager.GetString("Digital Inputs", resourceCulture);
            }
        }
        
        internal static string Discover {
            get {
                return ResourceManager.GetString("Discover", resourceCulture);
            }
        }
        
        internal static string do_not_forward_local_vent_commands {
            get {
                return ResourceManager.GetString("do not forward local vent commands", resourceCulture);
            }
        }
        
        internal static string Do_you_want_to_prolong_your_cable_now_ {
            get {
                return ResourceManager.GetString("Do you want to prolong your cable now?", resourceCulture);
            }
        }
        
        internal static string Do_you_wish_to_enable_edit_mode_ {
            get {
                return ResourceManager.GetString("Do you wish to enable edit mode?", resourceCulture);
            }
        }
        
        internal static string Documents {
            get {
                return ResourceManager.GetString("Documents", resourceCulture);
            }
        }
        
        internal static string Door_Opener {
            get {
                return ResourceManager.GetString("Door Opener", resourceCulture);
            }
        }
        
        internal static string download_complete {
            get {
                return ResourceManager.GetString("download complete", resourceCulture);
            }
        }
        
        internal static string Download_the_update {
            get {
                return ResourceManager.GetString("Download the update", resourceCulture);
            }
        }
        
        internal static string downloading_data {
            get {
                return ResourceManager.GetString("downloading data", resourceCulture);
            }
        }
        
        internal static string Drucken {
            get {
                return ResourceManager.GetString("Drucken", resourceCulture);
            }
        }
        
        internal static string duration {
            get {
                return ResourceManager.GetString("duration", resourceCulture);
            }
        }
        
        internal static string Enable_edit_mode {
            get {
                return ResourceManager.GetString("Enable edit mode", resourceCulture);
            }
        }
        
        internal static string Enable_extra_function {
            get {
                return ResourceManager.GetString("Enable extra function", resourceCulture);
            }
        }
        
        internal static string erase_new_value {
            get {
                return ResourceManager.GetString("erase new value", resourceCulture);
            }
        }
        
        internal static string error {
            get {
                return ResourceManager.GetString("error", resourceCulture);
            }
        }
        
        internal static string Error___Please_repeat_the_transfer {
            get {
                return ResourceManager.GetString("Error / Please repeat the transfer", resourceCulture);
            }
        }
        
        internal static string error_extern {
            get {
                return ResourceManager.GetString("error extern", resourceCulture);
            }
        }
        
        internal static string Error_while_flashing__please_try_again {
            get {
                return ResourceManager.GetString("Error while flashing, please try again", resourceCulture);
            }
        }
        
        internal static string even {
            get {
                return ResourceManager.GetString("even", resourceCulture);
            }
        }
        
        internal static string Event {
            get {
                return ResourceManager.GetString("Event", resourceCulture);
            }
        }
        
        internal static string events_processed {
            get {
                return ResourceManager.GetString("events processed", resourceCulture);
            }
        }
        
        internal static string Example_of_use {
            get {
                return ResourceManager.GetString("Example of use", resourceCulture);
            }
        }
        
        internal static string expiry {
            get {
                return ResourceManager.GetString("expiry", resourceCulture);
            }
        }
        
        internal static string Extra {
            get {
                return ResourceManager.GetString("Extra", resourceCulture);
            }
        }
        
        internal static string Failed_saving_the_PDF_file_ {
            get {
                return ResourceManager.GetString("Failed saving the PDF file.", resourceCulture);
            }
        }
        
        internal static string Failed_to_remove_the_module_ {
            get {
                return ResourceManager.GetString("Failed to remove the module.", resourceCulture);
            }
        }
        
        internal static string FAS {
            get {
                return ResourceManager.GetString("FAS", resourceCulture);
            }
        }
        
        internal static string Fast {
            get {
                return ResourceManager.GetString("Fast", resourceCulture);
            }
        }
        
        internal static string fire_alarm_system {
            get {
                return ResourceManager.GetString("fire alarm system", resourceCulture);
            }
        }
        
        internal static string Firemans_Override {
            get {
                return ResourceManager.GetString("Firemans Override", resourceCulture);
            }
        }
        
        internal static string First_Access {
            get {
                return ResourceManager.GetString("First Access", resourceCulture);
            }
        }
        
        internal static string First_time_activation_of_the_connection_set__For_the_annual_use_2_tokens_are_required_ {
            get {
                return ResourceManager.GetString("First time activation of the connection set! For the annual use 2 tokens are required.", resourceCulture);
            }
        }
        
        internal static string Flashing_a_new_firmware_is_going_to_start__Make_sure_to_not_disconnect_the_cable_during_the_flashing_process_ {
            get {
                return ResourceManager.GetString("Flashing a new firmware is going to start. Make sure to not disconnect the cable during the flashing process!" +
                        "", resourceCulture);
            }
        }
        
        internal static string Folding_Arm {
            get {
                return ResourceManager.GetString("Folding Arm", resourceCulture);
            }
        }
        
        internal static string For_more_token_please_visit_https___sico_prinomex_taldavo_com {
            get {
                return ResourceManager.GetString("For more token please visit https://sico.prinomex-taldavo.com", resourceCulture);
            }
        }
        
        internal static string Found_Modules {
            get {
                return ResourceManager.GetString("Found Modules", resourceCulture);
            }
        }
        
        internal static string full_stroke {
            get {
                return ResourceManager.GetString("full stroke", resourceCulture);
            }
        }
        
        internal static string fuse_failure {
            get {
                return ResourceManager.GetString("fuse failure", resourceCulture);
            }
        }
        
        internal static string gap_ventilation {
            get {
                return ResourceManager.GetString("gap ventilation", resourceCulture);
            }
        }
        
        internal static string Generate {
            get {
                return ResourceManager.GetString("Generate", resourceCulture);
            }
        }
        
        internal static string Generic {
            get {
                return ResourceManager.GetString("Generic", resourceCulture);
            }
        }
        
        internal static string go_back {
            get {
                return ResourceManager.GetString("go back", resourceCulture);
            }
        }
        
        internal static string Golden_Token_valid_till_ {
            get {
                return ResourceManager.GetString("Golden Token valid till:", resourceCulture);
            }
        }
        
        internal static string group_of {
            get {
                return ResourceManager.GetString("group of", resourceCulture);
            }
        }
        
        internal static string header {
            get {
                return ResourceManager.GetString("header", resourceCulture);
            }
        }
        
        internal static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        internal static string Home {
            get {
                return ResourceManager.GetString("Home", resourceCulture);
            }
        }
        
        internal static string I_accept {
            get {
                return ResourceManager.GetString("I accept", resourceCulture);
            }
        }
        
        internal static string I_know_what_I_do {
            get {
                return ResourceManager.GetString("I know what I do", resourceCulture);
            }
        }
        
        internal static string Identification {
            get {
                return ResourceManager.GetString("Identification", resourceCulture);
            }
        }
        
        internal static string Idle {
            get {
                return ResourceManager.GetString("Idle", resourceCulture);
            }
        }
        
        internal static string If_you_want_to_update_your_SICO_Link_press_yes_ {
            get {
                return ResourceManager.GetString("If you want to update your SICO Link press yes.", resourceCulture);
            }
        }
        
        internal static string ignore_global_retriggering_setting {
            get {
                return ResourceManager.GetString("ignore global retriggering setting", resourceCulture);
            }
        }
        
        internal static string ignore_remote_MR120_vent_group_commands {
            get {
                return ResourceManager.GetString("ignore remote MR120 vent group commands", resourceCulture);
            }
        }
        
        internal static string impulse {
            get {
                return ResourceManager.GetString("impulse", resourceCulture);
            }
        }
        
        internal static string In_the_process_you_ll_get_2_tokens_for_free_and_your_cable_is_valid_for_one_year_ {
            get {
                return ResourceManager.GetString("In the process you\'ll get 2 tokens for free and your cable is valid for one year.", resourceCulture);
            }
        }
        
        internal static string Initializing {
            get {
                return ResourceManager.GetString("Initializing", resourceCulture);
            }
        }
        
        internal static string inspection_counter_active {
            get {
                return ResourceManager.GetString("inspection counter active", resourceCulture);
            }
        }
        
        internal static string Insufficient_Token_amount {
            get {
                return ResourceManager.GetString("Insufficient Token amount", resourceCulture);
            }
        }
        
        internal static string interface_configuration {
            get {
                return ResourceManager.GetString("interface configuration", resourceCulture);
            }
        }
        
        internal static string internet_link {
            get {
                return ResourceManager.GetString("internet link", resourceCulture);
            }
        }
        
        internal static string invalid {
            get {
                return ResourceManager.GetString("invalid", resourceCulture);
            }
        }
        
        internal static string inverse {
            get {
                return ResourceManager.GetString("inverse", resourceCulture);
            }
        }
        
        internal static string item {
            get {
                return ResourceManager.GetString("item", resourceCulture);
            }
        }
        
        internal static string items {
            get {
                return ResourceManager.GetString("items", resourceCulture);
            }
        }
        
        internal static string Kontakt {
            get {
                return ResourceManager.GetString("Kontakt", resourceCulture);
            }
        }
        
        internal static string language {
            get {
                return ResourceManager.GetString("language", resourceCulture);
            }
        }
        
        internal static string Last_Access {
            get {
                return ResourceManager.GetString("Last Access", resourceCulture);
            }
        }
        
        internal static string Latch {
            get {
                return ResourceManager.GetString("Latch", resourceCulture);
            }
        }
        
        internal static string Latches {
            get {
                return ResourceManager.GetString("Latches", resourceCulture);
            }
        }
        
        internal static string LEDs {
            get {
                return ResourceManager.GetString("LEDs", resourceCulture);
            }
        }
        
        internal static string left {
            get {
                return ResourceManager.GetString("left", resourceCulture);
            }
        }
        
        internal static string License_Agreement {
            get {
                return ResourceManager.GetString("License Agreement", resourceCulture);
            }
        }
        
        internal static string License_expires_in {
            get {
                return ResourceManager.GetString("License expires in", resourceCulture);
            }
        }
        
        internal static string License_Information {
            get {
                return ResourceManager.GetString("License Information", resourceCulture);
            }
        }
        
        internal static string license_key {
            get {
                return ResourceManager.GetString("license key", resourceCulture);
            }
        }
        
        internal static string line {
            get {
                return ResourceManager.GetString("line", resourceCulture);
            }
        }
        
        internal static string Linear_Actuator {
            get {
                return ResourceManager.GetString("Linear Actuator", resourceCulture);
            }
        }
        
        internal static string loading {
            get {
                return ResourceManager.GetString("loading", resourceCulture);
            }
        }
        
        internal static string loading_configuration {
            get {
                return ResourceManager.GetString("loading configuration", resourceCulture);
            }
        }
        
        internal static string loading_data {
            get {
                return ResourceManager.GetString("loading data", resourceCulture);
            }
        }
        
        internal static string loading_status {
            get {
                return ResourceManager.GetString("loading status", resourceCulture);
            }
        }
        
        internal static string local {
            get {
                return ResourceManager.GetString("local", resourceCulture);
            }
        }
        
        internal static string Local_Buttons {
            get {
                return ResourceManager.GetString("Local Buttons", resourceCulture);
            }
        }
        
        internal static string local_file {
            get {
                return ResourceManager.GetString("local file", resourceCulture);
            }
        }
        
        internal static string locked {
            get {
                return ResourceManager.GetString("locked", resourceCulture);
            }
        }
        
        internal static string mains_ok {
            get {
                return ResourceManager.GetString("mains ok", resourceCulture);
            }
        }
        
        internal static string mains_power {
            get {
                return ResourceManager.GetString("mains power", resourceCulture);
            }
        }
        
        internal static string Manage_Modules {
            get {
                return ResourceManager.GetString("Manage Modules", resourceCulture);
            }
        }
        
        internal static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        internal static string manual_input {
            get {
                return ResourceManager.GetString("manual input", resourceCulture);
            }
        }
        
        internal static string master {
            get {
                return ResourceManager.GetString("master", resourceCulture);
            }
        }
        
        internal static string Master_Button {
            get {
                return ResourceManager.GetString("Master Button", resourceCulture);
            }
        }
        
        internal static string modified {
            get {
                return ResourceManager.GetString("modified", resourceCulture);
            }
        }
        
        internal static string module_accessible {
            get {
                return ResourceManager.GetString("module accessible", resourceCulture);
            }
        }
        
        internal static string Module_Configurations {
            get {
                return ResourceManager.GetString("Module Configurations", resourceCulture);
            }
        }
        
        internal static string Module_found_ {
            get {
                return ResourceManager.GetString("Module found!", resourceCulture);
            }
        }
        
        internal static string module_inaccessible {
            get {
                return ResourceManager.GetString("module inaccessible", resourceCulture);
            }
        }
        
        internal static string Module_registered_successfully_ {
            get {
                return ResourceManager.GetString("Module registered successfully!", resourceCulture);
            }
        }
        
        internal static string modules {
            get {
                return ResourceManager.GetString("modules", resourceCulture);
            }
        }
        
        internal static string modules_found {
            get {
                return ResourceManager.GetString("modules found", resourceCulture);
            }
        }
        
        internal static string monitor_outage {
            get {
                return ResourceManager.GetString("monitor outage", resourceCulture);
            }
        }
        
        internal static string Months_redeemed {
            get {
                return ResourceManager.GetString("Months redeemed", resourceCulture);
            }
        }
        
        internal static string mshev_identify {
            get {
                return ResourceManager.GetString("mshev_identify", resourceCulture);
            }
        }
        
        internal static string mshev_remove {
            get {
                return ResourceManager.GetString("mshev_remove", resourceCulture);
            }
        }
        
        internal static string mshev_restart {
            get {
                return ResourceManager.GetString("mshev_restart", resourceCulture);
            }
        }
        
        internal static string Multiple_adapters_were_detected__choose_one_please_ {
            get {
                return ResourceManager.GetString("Multiple adapters were detected, choose one please.", resourceCulture);
            }
        }
        
        internal static string multiplicative_logic {
            get {
                return ResourceManager.GetString("multiplicative logic", resourceCulture);
            }
        }
        
        internal static string Network_Manager {
            get {
                return ResourceManager.GetString("Network Manager", resourceCulture);
            }
        }
        
        internal static string Network_Scanner {
            get {
                return ResourceManager.GetString("Network Scanner", resourceCulture);
            }
        }
        
        internal static string new_license_key {
            get {
                return ResourceManager.GetString("new license key", resourceCulture);
            }
        }
        
        internal static string new_value {
            get {
                return ResourceManager.GetString("new value", resourceCulture);
            }
        }
        
        internal static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        internal static string no {
            get {
                return ResourceManager.GetString("no", resourceCulture);
            }
        }
        
        internal static string No__Readonly_mode {
            get {
                return ResourceManager.GetString("No. Readonly mode", resourceCulture);
            }
        }
        
        internal static string no_accu {
            get {
                return ResourceManager.GetString("no accu", resourceCulture);
            }
        }
        
        internal static string no_adapter {
            get {
                return ResourceManager.GetString("no adapter", resourceCulture);
            }
        }
        
        internal static string No_documents_installed_ {
            get {
                return ResourceManager.GetString("No documents installed.", resourceCulture);
            }
        }
        
        internal static string no_Latch {
            get {
                return ResourceManager.GetString("no Latch", resourceCulture);
            }
        }
        
        internal static string No_module_found_ {
            get {
                return ResourceManager.GetString("No module found!", resourceCulture);
            }
        }
        
        internal static string no_safety {
            get {
                return ResourceManager.GetString("no safety", resourceCulture);
            }
        }
        
        internal static string no_save_print {
            get {
                return ResourceManager.GetString("no save/print", resourceCulture);
            }
        }
        
        internal static string no_SL_found {
            get {
                return ResourceManager.GetString("no SL found", resourceCulture);
            }
        }
        
        internal static string no_slave {
            get {
                return ResourceManager.GetString("no slave", resourceCulture);
            }
        }
        
        internal static string no_speed_reduction {
            get {
                return ResourceManager.GetString("no speed reduction", resourceCulture);
            }
        }
        
        internal static string No_update_available {
            get {
                return ResourceManager.GetString("No update available", resourceCulture);
            }
        }
        
        internal static string nodemap_change_text {
            get {
                return ResourceManager.GetString("nodemap_change_text", resourceCulture);
            }
        }
        
        internal static string none {
            get {
                return ResourceManager.GetString("none", resourceCulture);
            }
        }
        
        internal static string not_changable {
            get {
                return ResourceManager.GetString("not changable", resourceCulture);
            }
        }
        
        internal static string not_configured {
            get {
                return ResourceManager.GetString("not configured", resourceCulture);
            }
        }
        
        internal static string not_connected {
            get {
                return ResourceManager.GetString("not connected", resourceCulture);
            }
        }
        
        internal static string Not_enough_token__Entering_read_only_mode_ {
            get {
                return ResourceManager.GetString("Not enough token. Entering read only mode!", resourceCulture);
            }
        }
        
        internal static string not_set {
            get {
                return ResourceManager.GetString("not set", resourceCulture);
            }
        }
        
        internal static string not_valid {
            get {
                return ResourceManager.GetString("not valid", resourceCulture);
            }
        }
        
        internal static string Nothing_found {
            get {
                return ResourceManager.GetString("Nothing found", resourceCulture);
            }
        }
        
        internal static string odd {
            get {
                return ResourceManager.GetString("odd", resourceCulture);
            }
        }
        
        internal static string OFF {
            get {
                return ResourceManager.GetString("OFF", resourceCulture);
            }
        }
        
        internal static string ON {
            get {
                return ResourceManager.GetString("ON", resourceCulture);
            }
        }
        
        internal static string on_address {
            get {
                return ResourceManager.GetString("on address", resourceCulture);
            }
        }
        
        internal static string only_safety {
            get {
                return ResourceManager.GetString("only safety", resourceCulture);
            }
        }
        
        internal static string open {
            get {
                return ResourceManager.GetString("open", resourceCulture);
            }
        }
        
        internal static string open_delay {
            get {
                return ResourceManager.GetString("open delay", resourceCulture);
            }
        }
        
        internal static string open_duration {
            get {
                return ResourceManager.GetString("open duration", resourceCulture);
            }
        }
        
        internal static string open_the_PDF {
            get {
                return ResourceManager.GetString("open the PDF", resourceCulture);
            }
        }
        
        internal static string other_retransmits {
            get {
                return ResourceManager.GetString("other retransmits", resourceCulture);
            }
        }
        
        internal static string overcurrent {
            get {
                return ResourceManager.GetString("overcurrent", resourceCulture);
            }
        }
        
        internal static string overdrive_line_2_and_3 {
            get {
                return ResourceManager.GetString("overdrive line 2 and 3", resourceCulture);
            }
        }
        
        internal static string overload {
            get {
                return ResourceManager.GetString("overload", resourceCulture);
            }
        }
        
        internal static string overvoltage {
            get {
                return ResourceManager.GetString("overvoltage", resourceCulture);
            }
        }
        
        internal static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }
        
        internal static string parameter {
            get {
                return ResourceManager.GetString("parameter", resourceCulture);
            }
        }
        
        internal static string parameter_to_update {
            get {
                return ResourceManager.GetString("parameter to update", resourceCulture);
            }
        }
        
        internal static string parameters_to_update {
            get {
                return ResourceManager.GetString("parameters to update", resourceCulture);
            }
        }
        
        internal static string perform_ZI100_central_ventilation_commands {
            get {
                return ResourceManager.GetString("perform ZI100 central ventilation commands", resourceCulture);
            }
        }

        internal static string Please__connect_one_unconfigured_module_ {
            get {
                return ResourceManager.GetString("Please, connect one unconfigured module.", resourceCulture);
            }
        }
        
        internal static string Please__connect_the_modules__each_module_type_only_once_ {
            get {
                return ResourceManager.GetString("Please, connect the modules, each module type only once!", resourceCulture);
            }
        }
        
        internal static string Please_connect_the_USB_adapter_first_to_the_computer_and_then_plug_the_10_pin_connector_in_the_SHEV_ {
            get {
                return ResourceManager.GetString("Please connect the USB adapter first to the computer and then plug the 10 pin connector in" +
                        " the SHEV.", resourceCulture);
            }
        }
        
        internal static string Please_enter_the_license_information_you_received_with_your_software {
            get {
                return ResourceManager.GetString("Please enter the license information you received with your software", resourceCulture);
            }
        }
        
        internal static string Please_read_the_following_important_information_before_continuing_ {
            get {
                return ResourceManager.GetString("Please read the following important information before continuing.", resourceCulture);
            }
        }
        
        internal static string Port_Selector {
            get {
                return ResourceManager.GetString("Port Selector", resourceCulture);
            }
        }
        
        internal static string port_selector_info {
            get {
                return ResourceManager.GetString("port_selector_info", resourceCulture);
            }
        }
        
        internal static string power_outage {
            get {
                return ResourceManager.GetString("power outage", resourceCulture);
            }
        }
        
        internal static string preset_values {
            get {
                return ResourceManager.GetString("preset values", resourceCulture);
            }
        }
        
        internal static string Press_No_to_redeem_another_Code_instead_ {
            get {
                return ResourceManager.GetString("Press No to redeem another Code instead.", resourceCulture);
            }
        }
        
        internal static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        internal static string print_configuration_only {
            get {
                return ResourceManager.GetString("print configuration only", resourceCulture);
            }
        }
        
        internal static string print_current_data {
            get {
                return ResourceManager.GetString("print current data", resourceCulture);
            }
        }
        
        internal static string Processing {
            get {
                return ResourceManager.GetString("Processing", resourceCulture);
            }
        }
        
        internal static string product_activation {
            get {
                return ResourceManager.GetString("product activation", resourceCulture);
            }
        }
        
        internal static string Product_data {
            get {
                return ResourceManager.GetString("Product data", resourceCulture);
            }
        }
        
        internal static string Products {
            get {
                return ResourceManager.GetString("Products", resourceCulture);
            }
        }
        
        internal static string Programming {
            get {
                return ResourceManager.GetString("Programming", resourceCulture);
            }
        }
        
        internal static string Pull_the_Plug_on_your_PRINOMEX_Device_and_after_pressing_OK_plug_it_back_in_ {
            get {
                return ResourceManager.GetString("Pull the Plug on your PRINOMEX Device and after pressing OK plug it back in.", resourceCulture);
            }
        }
        
        internal static string Range {
            get {
                return ResourceManager.GetString("Range", resourceCulture);
            }
        }
        
        internal static string Read_data {
            get {
                return ResourceManager.GetString("Read data", resourceCulture);
            }
        }
        
        internal static string read_new_data {
            get {
                return ResourceManager.GetString("read new data", resourceCulture);
            }
        }
        
        internal static string read_only {
            get {
                return ResourceManager.GetString("read-only", resourceCulture);
            }
        }
        
        internal static string ready {
            get {
                return ResourceManager.GetString("ready", resourceCulture);
            }
        }
        
        internal static string receive_timeouts {
            get {
                return ResourceManager.GetString("receive timeouts", resourceCulture);
            }
        }
        
        internal static string received_other_packets {
            get {
                return ResourceManager.GetString("received other packets", resourceCulture);
            }
        }
        
        internal static string received_packets {
            get {
                return ResourceManager.GetString("received packets", resourceCulture);
            }
        }
        
        internal static string reconnect_and_reload {
            get {
                return ResourceManager.GetString("reconnect and reload", resourceCulture);
            }
        }
        
        internal static string Redeem_Tokens {
            get {
                return ResourceManager.GetString("Redeem Tokens", resourceCulture);
            }
        }
        
        internal static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        internal static string Register {
            get {
                return ResourceManager.GetString("Register", resourceCulture);
            }
        }
        
        internal static string Register_a_Single_Module {
            get {
                return ResourceManager.GetString("Register a Single Module", resourceCulture);
            }
        }
        
        internal static string Register_New_Modules {
            get {
                return ResourceManager.GetString("Register New Modules", resourceCulture);
            }
        }
        
        internal static string Register_the_Module {
            get {
                return ResourceManager.GetString("Register the Module", resourceCulture);
            }
        }
        
        internal static string Registered_Modules {
            get {
                return ResourceManager.GetString("Registered Modules", resourceCulture);
            }
        }
        
        internal static string Registration_failed_ {
            get {
                return ResourceManager.GetString("Registration failed!", resourceCulture);
            }
        }
        
        internal static string relay {
            get {
                return ResourceManager.GetString("relay", resourceCulture);
            }
        }
        
        internal static string Release {
            get {
                return ResourceManager.GetString("Release", resourceCulture);
            }
        }
        
        internal static string released {
            get {
                return ResourceManager.GetString("released", resourceCulture);
            }
        }
        
        internal static string remaining {
            get {
                return ResourceManager.GetString("remaining", resourceCulture);
            }
        }
        
        internal static string Removal {
            get {
                return ResourceManager.GetString("Removal", resourceCulture);
            }
        }
        
        internal static string Report_Generator {
            get {
                return ResourceManager.GetString("Report Generator", resourceCulture);
            }
        }
        
        internal static string requesting_configurations {
            get {
                return ResourceManager.GetString("requesting configurations", resourceCulture);
            }
        }
        
        internal static string reset {
            get {
                return ResourceManager.GetString("reset", resourceCulture);
            }
        }
        
        internal static string reset_all_values_to_default {
            get {
                return ResourceManager.GetString("reset all values to default", resourceCulture);
            }
        }
        
        internal static string reset_button {
            get {
                return ResourceManager.GetString("reset button", resourceCulture);
            }
        }
        
        internal static string reset_button_extern {
            get {
                return ResourceManager.GetString("reset button extern", resourceCulture);
            }
        }
        
        internal static string Reset_button_mode {
            get {
                return ResourceManager.GetString("Reset button mode", resourceCulture);
            }
        }
        
        internal static string reset_selected_value {
            get {
                return ResourceManager.GetString("reset selected value", resourceCulture);
            }
        }
        
        internal static string reset_selected_value_to_default {
            get {
                return ResourceManager.GetString("reset selected value to default", resourceCulture);
            }
        }
        
        internal static string Restart {
            get {
                return ResourceManager.GetString("Restart", resourceCulture);
            }
        }
        
        internal static string restore {
            get {
                return ResourceManager.GetString("restore", resourceCulture);
            }
        }
        
        internal static string Restore_factory_defaults {
            get {
                return ResourceManager.GetString("Restore factory defaults", resourceCulture);
            }
        }
        
        internal static string retransmits {
            get {
                return ResourceManager.GetString("retransmits", resourceCulture);
            }
        }
        
        internal static string retrigger_configured {
            get {
                return ResourceManager.GetString("retrigger configured", resourceCulture);
            }
        }
        
        internal static string reverse {
            get {
                return ResourceManager.GetString("reverse", resourceCulture);
            }
        }
        
        internal static string RG {
            get {
                return ResourceManager.GetString("RG", resourceCulture);
            }
        }
        
        internal static string right {
            get {
                return ResourceManager.GetString("right", resourceCulture);
            }
        }
        
        internal static string rpm {
            get {
                return ResourceManager.GetString("rpm", resourceCulture);
            }
        }
        
        internal static string safe {
            get {
                return ResourceManager.GetString("safe", resourceCulture);
            }
        }
        
        internal static string safe_close_only {
            get {
                return ResourceManager.GetString("safe close only", resourceCulture);
            }
        }
        
        internal static string safe_open_only {
            get {
                return ResourceManager.GetString("safe open only", resourceCulture);
            }
        }
        
        internal static string save_current_data_to_pdf_file {
            get {
                return ResourceManager.GetString("save current data to pdf file", resourceCulture);
            }
        }
        
        internal static string Save_factory_defaults {
            get {
                return ResourceManager.GetString("Save factory defaults", resourceCulture);
            }
        }
        
        internal static string save_failed {
            get {
                return ResourceManager.GetString("save failed", resourceCulture);
            }
        }
        
        internal static string save_PDF {
            get {
                return ResourceManager.GetString("save PDF", resourceCulture);
            }
        }
        
        internal static string saved_successfully {
            get {
                return ResourceManager.GetString("saved successfully", resourceCulture);
            }
        }
        
        internal static string saving_configuration {
            get {
                return ResourceManager.GetString("saving configuration", resourceCulture);
            }
        }
        
        internal static string Scan_aborted {
            get {
                return ResourceManager.GetString("Scan aborted", resourceCulture);
            }
        }
        
        internal static string Scan_complete {
            get {
                return ResourceManager.GetString("Scan complete", resourceCulture);
            }
        }
        
        internal static string SD {
            get {
                return ResourceManager.GetString("SD", resourceCulture);
            }
        }
        
        internal static string Searching {
            get {
                return ResourceManager.GetString("Searching", resourceCulture);
            }
        }
        
        internal static string Security {
            get {
                return ResourceManager.GetString("Security", resourceCulture);
            }
        }
        
        internal static string Security_Warning {
            get {
                return ResourceManager.GetString("Security Warning", resourceCulture);
            }
        }
        
        internal static string sent_packets {
            get {
                return ResourceManager.GetString("sent packets", resourceCulture);
            }
        }
        
        internal static string Serial {
            get {
                return ResourceManager.GetString("Serial", resourceCulture);
            }
        }
        
        internal static string serial_number {
            get {
                return ResourceManager.GetString("serial number", resourceCulture);
            }
        }
        
        internal static string Serialnumber_ {
            get {
                return ResourceManager.GetString("Serialnumber:", resourceCulture);
            }
        }
        
        internal static string Service {
            get {
                return ResourceManager.GetString("Service", resourceCulture);
            }
        }
        
        internal static string set_default {
            get {
                return ResourceManager.GetString("set default", resourceCulture);
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string show_hidden_values {
            get {
                return ResourceManager.GetString("show hidden values", resourceCulture);
            }
        }
        
        internal static string show_the_virtual_keyboard {
            get {
                return ResourceManager.GetString("show the virtual keyboard", resourceCulture);
            }
        }
        
        internal static string SICO_Link_USB_expired {
            get {
                return ResourceManager.GetString("SICO Link USB expired", resourceCulture);
            }
        }
        
        internal static string SICO_Link_USB_not_compatible_with_this_SICO_Link_version_ {
            get {
                return ResourceManager.GetString("SICO Link USB not compatible with this SICO Link version.", resourceCulture);
            }
        }
        
        internal static string signal {
            get {
                return ResourceManager.GetString("signal", resourceCulture);
            }
        }
        
        internal static string single_group {
            get {
                return ResourceManager.GetString("single group", resourceCulture);
            }
        }
        
        internal static string SL_ACCEPT_FIREMANS_BUTTON {
            get {
                return ResourceManager.GetString("SL_ACCEPT_FIREMANS_BUTTON", resourceCulture);
            }
        }
        
        internal static string SL_ACCU_TYPE {
            get {
                return ResourceManager.GetString("SL_ACCU_TYPE", resourceCulture);
            }
        }
        
        internal static string SL_ADC_18V {
            get {
                return ResourceManager.GetString("SL_ADC_18V", resourceCulture);
            }
        }
        
        internal static string SL_ADC_24V {
            get {
                return ResourceManager.GetString("SL_ADC_24V", resourceCulture);
            }
        }
        
        internal static string SL_ADC_ACCU {
            get {
                return ResourceManager.GetString("SL_ADC_ACCU", resourceCulture);
            }
        }
        
        internal static string SL_ADC_AIN {
            get {
                return ResourceManager.GetString("SL_ADC_AIN", resourceCulture);
            }
        }
        
        internal static string SL_ADC_LINE {
            get {
                return ResourceManager.GetString("SL_ADC_LINE", resourceCulture);
            }
        }
        
        internal static string SL_ADC_RAW {
            get {
                return ResourceManager.GetString("SL_ADC_RAW", resourceCulture);
            }
        }
        
        internal static string SL_ADC_TEMP {
            get {
                return ResourceManager.GetString("SL_ADC_TEMP", resourceCulture);
            }
        }
        
        internal static string SL_AIN_INVALID {
            get {
                return ResourceManager.GetString("SL_AIN_INVALID", resourceCulture);
            }
        }
        
        internal static string SL_ALARM_GROUP {
            get {
                return ResourceManager.GetString("SL_ALARM_GROUP", resourceCulture);
            }
        }
        
        internal static string SL_ALARM_MATRIX {
            get {
                return ResourceManager.GetString("SL_ALARM_MATRIX", resourceCulture);
            }
        }
        
        internal static string SL_ALARM_MATRIX_SIMPLE {
            get {
                return ResourceManager.GetString("SL_ALARM_MATRIX_SIMPLE", resourceCulture);
            }
        }
        
        internal static string SL_ANALOG_CLOSE_S {
            get {
                return ResourceManager.GetString("SL_ANALOG_CLOSE_S", resourceCulture);
            }
        }
        
        internal static string SL_ANALOG_CONTROL {
            get {
                return ResourceManager.GetString("SL_ANALOG_CONTROL", resourceCulture);
            }
        }
        
        internal static string SL_ANALOG_INPUT_METHOD {
            get {
                return ResourceManager.GetString("SL_ANALOG_INPUT_METHOD", resourceCulture);
            }
        }
        
        internal static string SL_ANALOG_OPEN_S {
            get {
                return ResourceManager.GetString("SL_ANALOG_OPEN_S", resourceCulture);
            }
        }
        
        internal static string SL_AR_VENT_TIME {
            get {
                return ResourceManager.GetString("SL_AR_VENT_TIME", resourceCulture);
            }
        }
        
        internal static string SL_AUTOCLOSE_M {
            get {
                return ResourceManager.GetString("SL_AUTOCLOSE_M", resourceCulture);
            }
        }
        
        internal static string SL_AUTOCLOSE_ON {
            get {
                return ResourceManager.GetString("SL_AUTOCLOSE_ON", resourceCulture);
            }
        }
        
        internal static string SL_AUTOCLOSE_S {
            get {
                return ResourceManager.GetString("SL_AUTOCLOSE_S", resourceCulture);
            }
        }
        
        internal static string SL_BA_DIPCONFIG {
            get {
                return ResourceManager.GetString("SL_BA_DIPCONFIG", resourceCulture);
            }
        }
        
        internal static string SL_BA_FEVENTS {
            get {
                return ResourceManager.GetString("SL_BA_FEVENTS", resourceCulture);
            }
        }
        
        internal static string SL_BOOL_DELAYCLOSE {
            get {
                return ResourceManager.GetString("SL_BOOL_DELAYCLOSE", resourceCulture);
            }
        }
        
        internal static string SL_BOOL_DELAYOPEN {
            get {
                return ResourceManager.GetString("SL_BOOL_DELAYOPEN", resourceCulture);
            }
        }
        
        internal static string SL_BOOL_LP_ACTIVE {
            get {
                return ResourceManager.GetString("SL_BOOL_LP_ACTIVE", resourceCulture);
            }
        }
        
        internal static string SL_BOOL_LP_TANDEM {
            get {
                return ResourceManager.GetString("SL_BOOL_LP_TANDEM", resourceCulture);
            }
        }
        
        internal static string SL_BOOL_SILENTCLOSE {
            get {
                return ResourceManager.GetString("SL_BOOL_SILENTCLOSE", resourceCulture);
            }
        }
        
        internal static string SL_BOOL_SILENTOPEN {
            get {
                return ResourceManager.GetString("SL_BOOL_SILENTOPEN", resourceCulture);
            }
        }
        
        internal static string SL_BOOL_SOFTCLOSE {
            get {
                return ResourceManager.GetString("SL_BOOL_SOFTCLOSE", resourceCulture);
            }
        }
        
        internal static string SL_BOOL_SVUEBE {
            get {
                return ResourceManager.GetString("SL_BOOL_SVUEBE", resourceCulture);
            }
        }
        
        internal static string SL_BRAKE_PWM {
            get {
                return ResourceManager.GetString("SL_BRAKE_PWM", resourceCulture);
            }
        }
        
        internal static string SL_BRESET_EXT {
            get {
                return ResourceManager.GetString("SL_BRESET_EXT", resourceCulture);
            }
        }
        
        internal static string SL_BRESET_INT {
            get {
                return ResourceManager.GetString("SL_BRESET_INT", resourceCulture);
            }
        }
        
        internal static string SL_BUS_ADDRESS {
            get {
                return ResourceManager.GetString("SL_BUS_ADDRESS", resourceCulture);
            }
        }
        
        internal static string SL_BUS_BPS {
            get {
                return ResourceManager.GetString("SL_BUS_BPS", resourceCulture);
            }
        }
        
        internal static string SL_BUS_PARITY {
            get {
                return ResourceManager.GetString("SL_BUS_PARITY", resourceCulture);
            }
        }
        
        internal static string SL_BUS_SLAVES {
            get {
                return ResourceManager.GetString("SL_BUS_SLAVES", resourceCulture);
            }
        }
        
        internal static string SL_BUS_STOPBITS {
            get {
                return ResourceManager.GetString("SL_BUS_STOPBITS", resourceCulture);
            }
        }
        
        internal static string SL_BUS_WDT_S {
            get {
                return ResourceManager.GetString("SL_BUS_WDT_S", resourceCulture);
            }
        }
        
        internal static string SL_BUTTON_MASTER {
            get {
                return ResourceManager.GetString("SL_BUTTON_MASTER", resourceCulture);
            }
        }
        
        internal static string SL_BUTTON_SAFE {
            get {
                return ResourceManager.GetString("SL_BUTTON_SAFE", resourceCulture);
            }
        }
        
        internal static string SL_CHARGER_FUSE {
            get {
                return ResourceManager.GetString("SL_CHARGER_FUSE", resourceCulture);
            }
        }
        
        internal static string SL_CHARGING_CIRCUIT {
            get {
                return ResourceManager.GetString("SL_CHARGING_CIRCUIT", resourceCulture);
            }
        }
        
        internal static string SL_CHARGING_CURRENT {
            get {
                return ResourceManager.GetString("SL_CHARGING_CURRENT", resourceCulture);
            }
        }
        
        internal static string SL_CHARGING_VOLTAGE {
            get {
                return ResourceManager.GetString("SL_CHARGING_VOLTAGE", resourceCulture);
            }
        }
        
        internal static string SL_CLOSE_ECO_MODE {
            get {
                return ResourceManager.GetString("SL_CLOSE_ECO_MODE", resourceCulture);
            }
        }
        
        internal static string SL_CLOSE_ON_MAINS_FAILURE {
            get {
                return ResourceManager.GetString("SL_CLOSE_ON_MAINS_FAILURE", resourceCulture);
            }
        }

        internal static string SL_COMM_INIT_WDT_PENDING {
            get {
                return ResourceManager.GetString("SL_COMM_INIT_WDT_PENDING", resourceCulture);
            }
        }
        
        internal static string SL_CONF_ALARM_CLOSE {
            get {
                return ResourceManager.GetString("SL_CONF_ALARM_CLOSE", resourceCulture);
            }
        }
        
        internal static string SL_CONF_AUTORESET {
            get {
                return ResourceManager.GetString("SL_CONF_AUTORESET", resourceCulture);
            }
        }
        
        internal static string SL_CONF_AUTORESET_CLOSE {
            get {
                return ResourceManager.GetString("SL_CONF_AUTORESET_CLOSE", resourceCulture);
            }
        }
        
        internal static string SL_CONF_FAS_CLOSE {
            get {
                return ResourceManager.GetString("SL_CONF_FAS_CLOSE", resourceCulture);
            }
        }
        
        internal static string SL_CONF_L3_CLOSE {
            get {
                return ResourceManager.GetString("SL_CONF_L3_CLOSE", resourceCulture);
            }
        }
        
        internal static string SL_CONF_LINE_SHORT_FAULT {
            get {
                return ResourceManager.GetString("SL_CONF_LINE_SHORT_FAULT", resourceCulture);
            }
        }
        
        internal static string SL_CONF_LINE_UNDERLOAD_FAULT {
            get {
                return ResourceManager.GetString("SL_CONF_LINE_UNDERLOAD_FAULT", resourceCulture);
            }
        }
        
        internal static string SL_CONTACT_A_SAFETY {
            get {
                return ResourceManager.GetString("SL_CONTACT_A_SAFETY", resourceCulture);
            }
        }
        
        internal static string SL_CONTACT_Z_SAFETY {
            get {
                return ResourceManager.GetString("SL_CONTACT_Z_SAFETY", resourceCulture);
            }
        }
        
        internal static string SL_CURRENT {
            get {
                return ResourceManager.GetString("SL_CURRENT", resourceCulture);
            }
        }
        
        internal static string SL_CURRENT_VENT_COMMANDS {
            get {
                return ResourceManager.GetString("SL_CURRENT_VENT_COMMANDS", resourceCulture);
            }
        }
        
        internal static string SL_DELAY_OPEN_ALARM_S {
            get {
                return ResourceManager.GetString("SL_DELAY_OPEN_ALARM_S", resourceCulture);
            }
        }
        
        internal static string SL_DELAY_OPEN_VENT_S {
            get {
                return ResourceManager.GetString("SL_DELAY_OPEN_VENT_S", resourceCulture);
            }
        }
        
        internal static string SL_DELAYCLOSE_S {
            get {
                return ResourceManager.GetString("SL_DELAYCLOSE_S", resourceCulture);
            }
        }
        
        internal static string SL_DELAYOPEN_S {
            get {
                return ResourceManager.GetString("SL_DELAYOPEN_S", resourceCulture);
            }
        }
        
        internal static string SL_DEPENDENT_ALARM {
            get {
                return ResourceManager.GetString("SL_DEPENDENT_ALARM", resourceCulture);
            }
        }
        
        internal static string SL_DEPENDENT_VENT {
            get {
                return ResourceManager.GetString("SL_DEPENDENT_VENT", resourceCulture);
            }
        }
        
        internal static string SL_DIN {
            get {
                return ResourceManager.GetString("SL_DIN", resourceCulture);
            }
        }
        
        internal static string SL_DIN_INVERTED {
            get {
                return ResourceManager.GetString("SL_DIN_INVERTED", resourceCulture);
            }
        }
        
        internal static string SL_DIRECTION {
            get {
                return ResourceManager.GetString("SL_DIRECTION", resourceCulture);
            }
        }
        
        internal static string SL_ENDLAGENBEREICH {
            get {
                return ResourceManager.GetString("SL_ENDLAGENBEREICH", resourceCulture);
            }
        }
        
        internal static string SL_EOPEN {
            get {
                return ResourceManager.GetString("SL_EOPEN", resourceCulture);
            }
        }
        
        internal static string SL_EPOCH {
            get {
                return ResourceManager.GetString("SL_EPOCH", resourceCulture);
            }
        }
        
        internal static string SL_EVENT_CODE {
            get {
                return ResourceManager.GetString("SL_EVENT_CODE", resourceCulture);
            }
        }
        
        internal static string SL_EVENT_COND {
            get {
                return ResourceManager.GetString("SL_EVENT_COND", resourceCulture);
            }
        }
        
        internal static string SL_EVENT_DELAY {
            get {
                return ResourceManager.GetString("SL_EVENT_DELAY", resourceCulture);
            }
        }
        
        internal static string SL_FAS_AUTORESET_TRIGGERS_RESET {
            get {
                return ResourceManager.GetString("SL_FAS_AUTORESET_TRIGGERS_RESET", resourceCulture);
            }
        }
        
        internal static string SL_FAULT {
            get {
                return ResourceManager.GetString("SL_FAULT", resourceCulture);
            }
        }
        
        internal static string SL_FAULT_ACCU {
            get {
                return ResourceManager.GetString("SL_FAULT_ACCU", resourceCulture);
            }
        }
        
        internal static string SL_FAULT_BUS {
            get {
                return ResourceManager.GetString("SL_FAULT_BUS", resourceCulture);
            }
        }
        
        internal static string SL_FAULT_BUS_CONFIGURATION {
            get {
                return ResourceManager.GetString("SL_FAULT_BUS_CONFIGURATION", resourceCulture);
            }
        }
        
        internal static string SL_FAULT_BUS_NO_PACKET {
            get {
                return ResourceManager.GetString("SL_FAULT_BUS_NO_PACKET", resourceCulture);
            }
        }
        
        internal static string SL_FAULT_BUS_NO_PING {
            get {
                return ResourceManager.GetString("SL_FAULT_BUS_NO_PING", resourceCulture);
            }
        }
        
        internal static string SL_FAULT_BUS_WDT {
            get {
                return ResourceManager.GetString("SL_FAULT_BUS_WDT", resourceCulture);
            }
        }
        
        internal static string SL_FAULT_DEEP_DISCHARGE {
            get {
                return ResourceManager.GetString("SL_FAULT_DEEP_DISCHARGE", resourceCulture);
            }
        }
        
        internal static string SL_FAULT_FINAL_VOLTAGE {
            get {
                return ResourceManager.GetString("SL_FAULT_FINAL_VOLTAGE", resourceCulture);
            }
        }
        
        internal static string SL_FAULT_FOREIGN {
            get {
                return ResourceManager.GetString("SL_FAULT_FOREIGN", resourceCulture);
            }
        }
        
        internal static string SL_FAULT_FUSE {
            get {
                return ResourceManager.GetString("SL_FAULT_FUSE", resourceCulture);
            }
        }
        
        internal static string SL_FAULT_MAINS_FAILURE {
            get {
                return ResourceManager.GetString("SL_FAULT_MAINS_FAILURE", resourceCulture);
            }
        }
        
        internal static string SL_FAULT_MOTOR {
            get {
                return ResourceManager.GetString("SL_FAULT_MOTOR", resourceCulture);
            }
        }
        
        internal static string SL_FAULT_OVERLOAD_24V {
            get {
                return ResourceManager.GetString("SL_FAULT_OVERLOAD_24V", resourceCulture);
            }
        }
        
        internal static string SL_FAULT_UNDERVOLTAGE {
            get {
                return ResourceManager.GetString("SL_FAULT_UNDERVOLTAGE", resourceCulture);
            }
        }
        
        internal static string SL_FCONTACT {
            get {
                return ResourceManager.GetString("SL_FCONTACT", resourceCulture);
            }
        }
        
        internal static string SL_FEAT_ANALOG {
            get {
                return ResourceManager.GetString("SL_FEAT_ANALOG", resourceCulture);
            }
        }
        
        internal static string SL_FEAT_DEPENDENCY_LOGIC {
            get {
                return ResourceManager.GetString("SL_FEAT_DEPENDENCY_LOGIC", resourceCulture);
            }
        }
        
        internal static string SL_FEAT_ECO_VERSION {
            get {
                return ResourceManager.GetString("SL_FEAT_ECO_VERSION", resourceCulture);
            }
        }
        
        internal static string SL_FEAT_FIREMANS_BUTTON {
            get {
                return ResourceManager.GetString("SL_FEAT_FIREMANS_BUTTON", resourceCulture);
            }
        }
        
        internal static string SL_FEAT_LOCKING_PORT {
            get {
                return ResourceManager.GetString("SL_FEAT_LOCKING_PORT", resourceCulture);
            }
        }
        
        internal static string SL_FEAT_MFV_PROGRAMMABLE {
            get {
                return ResourceManager.GetString("SL_FEAT_MFV_PROGRAMMABLE", resourceCulture);
            }
        }
        
        internal static string SL_FEAT_PRIO {
            get {
                return ResourceManager.GetString("SL_FEAT_PRIO", resourceCulture);
            }
        }
        
        internal static string SL_FEAT_SP100 {
            get {
                return ResourceManager.GetString("SL_FEAT_SP100", resourceCulture);
            }
        }
        
        internal static string SL_FEAT_VENT_ONLY {
            get {
                return ResourceManager.GetString("SL_FEAT_VENT_ONLY", resourceCulture);
            }
        }
        
        internal static string SL_FREE_INPUT {
            get {
                return ResourceManager.GetString("SL_FREE_INPUT", resourceCulture);
            }
        }
        
        internal static string SL_GAPVENT {
            get {
                return ResourceManager.GetString("SL_GAPVENT", resourceCulture);
            }
        }
        
        internal static string SL_GAPVENT_LOCK {
            get {
                return ResourceManager.GetString("SL_GAPVENT_LOCK", resourceCulture);
            }
        }
        
        internal static string SL_GAPVENTTIME_S {
            get {
                return ResourceManager.GetString("SL_GAPVENTTIME_S", resourceCulture);
            }
        }
        
        internal static string SL_GESCHWBEREICH {
            get {
                return ResourceManager.GetString("SL_GESCHWBEREICH", resourceCulture);
            }
        }

        internal static string SL_HELLO_PRODUCTNAME {
            get {
                return ResourceManager.GetString("SL_HELLO_PRODUCTNAME", resourceCulture);
            }
        }
        
        internal static string SL_HELLO_TIMESTAMP {
            get {
                return ResourceManager.GetString("SL_HELLO_TIMESTAMP", resourceCulture);
            }
        }
        
        internal static string SL_HELLO_VERSION {
            get {
                return ResourceManager.GetString("SL_HELLO_VERSION", resourceCulture);
            }
        }
        
        internal static string SL_HUBOFFSET {
            get {
                return ResourceManager.GetString("SL_HUBOFFSET", resourceCulture);
            }
        }
        
        internal static string SL_ICLOSE {
            get {
                return ResourceManager.GetString("SL_ICLOSE", resourceCulture);
            }
        }
        
        internal static string SL_ICLOSE_PERC {
            get {
                return ResourceManager.GetString("SL_ICLOSE_PERC", resourceCulture);
            }
        }
        
        internal static string SL_IDX_NAME {
            get {
                return ResourceManager.GetString("SL_IDX_NAME", resourceCulture);
            }
        }
        
        internal static string SL_IGNORE_BUTTON {
            get {
                return ResourceManager.GetString("SL_IGNORE_BUTTON", resourceCulture);
            }
        }
        
        internal static string SL_ILOCKINGPORT {
            get {
                return ResourceManager.GetString("SL_ILOCKINGPORT", resourceCulture);
            }
        }
        
        internal static string SL_INPUT_VOLTAGE {
            get {
                return ResourceManager.GetString("SL_INPUT_VOLTAGE", resourceCulture);
            }
        }
        
        internal static string SL_INSPECTION {
            get {
                return ResourceManager.GetString("SL_INSPECTION", resourceCulture);
            }
        }
        
        internal static string SL_INSPECTION_DAYS {
            get {
                return ResourceManager.GetString("SL_INSPECTION_DAYS", resourceCulture);
            }
        }
        
        internal static string SL_IOPEN {
            get {
                return ResourceManager.GetString("SL_IOPEN", resourceCulture);
            }
        }
        
        internal static string SL_IOPEN_PERC {
            get {
                return ResourceManager.GetString("SL_IOPEN_PERC", resourceCulture);
            }
        }
        
        internal static string SL_ISOFTCLOSE {
            get {
                return ResourceManager.GetString("SL_ISOFTCLOSE", resourceCulture);
            }
        }
        
        internal static string SL_ISOFTCLOSE_PERC {
            get {
                return ResourceManager.GetString("SL_ISOFTCLOSE_PERC", resourceCulture);
            }
        }
        
        internal static string SL_ISSYNCPOSSIBLE {
            get {
                return ResourceManager.GetString("SL_ISSYNCPOSSIBLE", resourceCulture);
            }
        }
        
        internal static string SL_LAST_LOGIN {
            get {
                return ResourceManager.GetString("SL_LAST_LOGIN", resourceCulture);
            }
        }
        
        internal static string SL_LAST_VENT_COMMAND {
            get {
                return ResourceManager.GetString("SL_LAST_VENT_COMMAND", resourceCulture);
            }
        }
        
        internal static string SL_LASTOP {
            get {
                return ResourceManager.GetString("SL_LASTOP", resourceCulture);
            }
        }
        
        internal static string SL_LOCKING_PORT_STATE {
            get {
                return ResourceManager.GetString("SL_LOCKING_PORT_STATE", resourceCulture);
            }
        }
        
        internal static string SL_LOCKINGPORT {
            get {
                return ResourceManager.GetString("SL_LOCKINGPORT", resourceCulture);
            }
        }
        
        internal static string SL_MAINS_FAILURE_OPENS {
            get {
                return ResourceManager.GetString("SL_MAINS_FAILURE_OPENS", resourceCulture);
            }
        }
        
        internal static string SL_MAINS_FAILURE_VENT_S {
            get {
                return ResourceManager.GetString("SL_MAINS_FAILURE_VENT_S", resourceCulture);
            }
        }
        
        internal static string SL_MAJOR {
            get {
                return ResourceManager.GetString("SL_MAJOR", resourceCulture);
            }
        }
        
        internal static string SL_MENGEVERRIEGELUNGEN {
            get {
                return ResourceManager.GetString("SL_MENGEVERRIEGELUNGEN", resourceCulture);
            }
        }
        
        internal static string SL_MINOR {
            get {
                return ResourceManager.GetString("SL_MINOR", resourceCulture);
            }
        }
        
        internal static string SL_MODBUS_ADDRESS {
            get {
                return ResourceManager.GetString("SL_MODBUS_ADDRESS", resourceCulture);
            }
        }
        
        internal static string SL_MODEL {
            get {
                return ResourceManager.GetString("SL_MODEL", resourceCulture);
            }
        }
        
        internal static string SL_MONITORING_INPUTS {
            get {
                return ResourceManager.GetString("SL_MONITORING_INPUTS", resourceCulture);
            }
        }
        
        internal static string SL_NETSTAT_DOR {
            get {
                return ResourceManager.GetString("SL_NETSTAT_DOR", resourceCulture);
            }
        }
        
        internal static string SL_NETSTAT_DROP_BUSY {
            get {
                return ResourceManager.GetString("SL_NETSTAT_DROP_BUSY", resourceCulture);
            }
        }
        
        internal static string SL_NETSTAT_DROP_CRC {
            get {
                return ResourceManager.GetString("SL_NETSTAT_DROP_CRC", resourceCulture);
            }
        }
        
        internal static string SL_NETSTAT_DROP_LONG {
            get {
                return ResourceManager.GetString("SL_NETSTAT_DROP_LONG", resourceCulture);
            }
        }
        
        internal static string SL_NETSTAT_DROP_SHORT {
            get {
                return ResourceManager.GetString("SL_NETSTAT_DROP_SHORT", resourceCulture);
            }
        }
        
        internal static string SL_NETSTAT_FE {
            get {
                return ResourceManager.GetString("SL_NETSTAT_FE", resourceCulture);
            }
        }
        
        internal static string SL_NETSTAT_NOISE {
            get {
                return ResourceManager.GetString("SL_NETSTAT_NOISE", resourceCulture);
            }
        }
        
        internal static string SL_NETSTAT_PARITY {
            get {
                return ResourceManager.GetString("SL_NETSTAT_PARITY", resourceCulture);
            }
        }
        
        internal static string SL_NETSTAT_RX {
            get {
                return ResourceManager.GetString("SL_NETSTAT_RX", resourceCulture);
            }
        }
        
        internal static string SL_NETSTAT_RX_BROADCAST {
            get {
                return ResourceManager.GetString("SL_NETSTAT_RX_BROADCAST", resourceCulture);
            }
        }
        
        internal static string SL_NETSTAT_RX_PROMISC {
            get {
                return ResourceManager.GetString("SL_NETSTAT_RX_PROMISC", resourceCulture);
            }
        }
        
        internal static string SL_NETSTAT_TX {
            get {
                return ResourceManager.GetString("SL_NETSTAT_TX", resourceCulture);
            }
        }
        
        internal static string SL_NETSTAT_TX_EXCEPTION {
            get {
                return ResourceManager.GetString("SL_NETSTAT_TX_EXCEPTION", resourceCulture);
            }
        }
        
        internal static string SL_NETSTAT_TXDROP_TIMEOUT {
            get {
                return ResourceManager.GetString("SL_NETSTAT_TXDROP_TIMEOUT", resourceCulture);
            }
        }
        
        internal static string SL_NOTAUF {
            get {
                return ResourceManager.GetString("SL_NOTAUF", resourceCulture);
            }
        }
        
        internal static string SL_NOTAUFTIME {
            get {
                return ResourceManager.GetString("SL_NOTAUFTIME", resourceCulture);
            }
        }
        
        internal static string SL_NR_PSU {
            get {
                return ResourceManager.GetString("SL_NR_PSU", resourceCulture);
            }
        }
        
        internal static string SL_OPERATION_MODE {
            get {
                return ResourceManager.GetString("SL_OPERATION_MODE", resourceCulture);
            }
        }
        
        internal static string SL_PGM_AUTOCLOSE {
            get {
                return ResourceManager.GetString("SL_PGM_AUTOCLOSE", resourceCulture);
            }
        }
        
        internal static string SL_PGM_GAP {
            get {
                return ResourceManager.GetString("SL_PGM_GAP", resourceCulture);
            }
        }
        
        internal static string SL_PGM_GAPVENT {
            get {
                return ResourceManager.GetString("SL_PGM_GAPVENT", resourceCulture);
            }
        }
        
        internal static string SL_PRESENT_IMPULSE_US {
            get {
                return ResourceManager.GetString("SL_PRESENT_IMPULSE_US", resourceCulture);
            }
        }
        
        internal static string SL_REASONDESCR {
            get {
                return ResourceManager.GetString("SL_REASONDESCR", resourceCulture);
            }
        }
        
        internal static string SL_REASONSTOP {
            get {
                return ResourceManager.GetString("SL_REASONSTOP", resourceCulture);
            }
        }
        
        internal static string SL_RELAY_COND {
            get {
                return ResourceManager.GetString("SL_RELAY_COND", resourceCulture);
            }
        }
        
        internal static string SL_RELAY_DELAY {
            get {
                return ResourceManager.GetString("SL_RELAY_DELAY", resourceCulture);
            }
        }
        
        internal static string SL_RELAY_HOLD {
            get {
                return ResourceManager.GetString("SL_RELAY_HOLD", resourceCulture);
            }
        }
        
        internal static string SL_RELAY_INVERTED {
            get {
                return ResourceManager.GetString("SL_RELAY_INVERTED", resourceCulture);
            }
        }
        
        internal static string SL_RETRIGGER {
            get {
                return ResourceManager.GetString("SL_RETRIGGER", resourceCulture);
            }
        }
        
        internal static string SL_RPM {
            get {
                return ResourceManager.GetString("SL_RPM", resourceCulture);
            }
        }
        
        internal static string SL_RPMCLOSE {
            get {
                return ResourceManager.GetString("SL_RPMCLOSE", resourceCulture);
            }
        }
        
        internal static string SL_RPMOPEN {
            get {
                return ResourceManager.GetString("SL_RPMOPEN", resourceCulture);
            }
        }
        
        internal static string SL_RPMSOFTCLOSE {
            get {
                return ResourceManager.GetString("SL_RPMSOFTCLOSE", resourceCulture);
            }
        }
        
        internal static string SL_RQ_ALARM_OVERRIDE {
            get {
                return ResourceManager.GetString("SL_RQ_ALARM_OVERRIDE", resourceCulture);
            }
        }
        
        internal static string SL_SCCLOSE_MS {
            get {
                return ResourceManager.GetString("SL_SCCLOSE_MS", resourceCulture);
            }
        }
        
        internal static string SL_SCONTACT {
            get {
                return ResourceManager.GetString("SL_SCONTACT", resourceCulture);
            }
        }
        
        internal static string SL_SCOPEN_MS {
            get {
                return ResourceManager.GetString("SL_SCOPEN_MS", resourceCulture);
            }
        }
        
        internal static string SL_SERIAL {
            get {
                return ResourceManager.GetString("SL_SERIAL", resourceCulture);
            }
        }
        
        internal static string SL_SIG_ALARM_CLOSE {
            get {
                return ResourceManager.GetString("SL_SIG_ALARM_CLOSE", resourceCulture);
            }
        }
        
        internal static string SL_SIG_ALARM_DEVICE {
            get {
                return ResourceManager.GetString("SL_SIG_ALARM_DEVICE", resourceCulture);
            }
        }
        
        internal static string SL_SIG_ALARM_EXT {
            get {
                return ResourceManager.GetString("SL_SIG_ALARM_EXT", resourceCulture);
            }
        }
        
        internal static string SL_SIG_ALARM_IGNORED {
            get {
                return ResourceManager.GetString("SL_SIG_ALARM_IGNORED", resourceCulture);
            }
        }
        
        internal static string SL_SIG_ALARM_LINE {
            get {
                return ResourceManager.GetString("SL_SIG_ALARM_LINE", resourceCulture);
            }
        }
        
        internal static string SL_SIG_AR_VENT_TIME {
            get {
                return ResourceManager.GetString("SL_SIG_AR_VENT_TIME", resourceCulture);
            }
        }
        
        internal static string SL_SIG_AUTORESET {
            get {
                return ResourceManager.GetString("SL_SIG_AUTORESET", resourceCulture);
            }
        }
        
        internal static string SL_SIG_BRAKED {
            get {
                return ResourceManager.GetString("SL_SIG_BRAKED", resourceCulture);
            }
        }
        
        internal static string SL_SIG_BRAKING {
            get {
                return ResourceManager.GetString("SL_SIG_BRAKING", resourceCulture);
            }
        }
        
        internal static string SL_SIG_BRESET_SP100 {
            get {
                return ResourceManager.GetString("SL_SIG_BRESET_SP100", resourceCulture);
            }
        }
        
        internal static string SL_SIG_BUS_WDT {
            get {
                return ResourceManager.GetString("SL_SIG_BUS_WDT", resourceCulture);
            }
        }
        
        internal static string SL_SIG_CHARGING {
            get {
                return ResourceManager.GetString("SL_SIG_CHARGING", resourceCulture);
            }
        }
        
        internal static string SL_SIG_CONSERVATION_CHARGING {
            get {
                return ResourceManager.GetString("SL_SIG_CONSERVATION_CHARGING", resourceCulture);
            }
        }
        
        internal static string SL_SIG_D {
            get {
                return ResourceManager.GetString("SL_SIG_D", resourceCulture);
            }
        }
        
        internal static string SL_SIG_DELAY {
            get {
                return ResourceManager.GetString("SL_SIG_DELAY", resourceCulture);
            }
        }
        
        internal static string SL_SIG_DISABLED_VENT {
            get {
                return ResourceManager.GetString("SL_SIG_DISABLED_VENT", resourceCulture);
            }
        }
        
        internal static string SL_SIG_ENABLE_VENT {
            get {
                return ResourceManager.GetString("SL_SIG_ENABLE_VENT", resourceCulture);
            }
        }
        
        internal static string SL_SIG_EOPEN {
            get {
                return ResourceManager.GetString("SL_SIG_EOPEN", resourceCulture);
            }
        }
        
        internal static string SL_SIG_EVENT_COND {
            get {
                return ResourceManager.GetString("SL_SIG_EVENT_COND", resourceCulture);
            }
        }
        
        internal static string SL_SIG_EXTERN {
            get {
                return ResourceManager.GetString("SL_SIG_EXTERN", resourceCulture);
            }
        }
        
        internal static string SL_SIG_FORBIDDEN_VENT {
            get {
                return ResourceManager.GetString("SL_SIG_FORBIDDEN_VENT", resourceCulture);
            }
        }
        
        internal static string SL_SIG_H {
            get {
                return ResourceManager.GetString("SL_SIG_H", resourceCulture);
            }
        }
        
        internal static string SL_SIG_HE_MUTE_MODE {
            get {
                return ResourceManager.GetString("SL_SIG_HE_MUTE_MODE", resourceCulture);
            }
        }
        
        internal static string SL_SIG_LINE_OVERLOAD {
            get {
                return ResourceManager.GetString("SL_SIG_LINE_OVERLOAD", resourceCulture);
            }
        }
        
        internal static string SL_SIG_LINE_SHORT {
            get {
                return ResourceManager.GetString("SL_SIG_LINE_SHORT", resourceCulture);
            }
        }
        
        internal static string SL_SIG_LINE_UNDERLOAD {
            get {
                return ResourceManager.GetString("SL_SIG_LINE_UNDERLOAD", resourceCulture);
            }
        }
        
        internal static string SL_SIG_LOCAL_MODE {
            get {
                return ResourceManager.GetString("SL_SIG_LOCAL_MODE", resourceCulture);
            }
        }
        
        internal static string SL_SIG_LOCKING {
            get {
                return ResourceManager.GetString("SL_SIG_LOCKING", resourceCulture);
            }
        }
        
        internal static string SL_SIG_LOCKING_DELAY {
            get {
                return ResourceManager.GetString("SL_SIG_LOCKING_DELAY", resourceCulture);
            }
        }

        internal static string SL_SIG_LOCKOUT {
            get {
                return ResourceManager.GetString("SL_SIG_LOCKOUT", resourceCulture);
            }
        }
        
        internal static string SL_SIG_MAINS_FAILURE_EXTERN {
            get {
                return ResourceManager.GetString("SL_SIG_MAINS_FAILURE_EXTERN", resourceCulture);
            }
        }
        
        internal static string SL_SIG_MAINS_OK {
            get {
                return ResourceManager.GetString("SL_SIG_MAINS_OK", resourceCulture);
            }
        }
        
        internal static string SL_SIG_MF_NO_VENT {
            get {
                return ResourceManager.GetString("SL_SIG_MF_NO_VENT", resourceCulture);
            }
        }
        
        internal static string SL_SIG_MF_VENT_TIME {
            get {
                return ResourceManager.GetString("SL_SIG_MF_VENT_TIME", resourceCulture);
            }
        }
        
        internal static string SL_SIG_MODE_EV300 {
            get {
                return ResourceManager.GetString("SL_SIG_MODE_EV300", resourceCulture);
            }
        }
        
        internal static string SL_SIG_MODE_SP300 {
            get {
                return ResourceManager.GetString("SL_SIG_MODE_SP300", resourceCulture);
            }
        }
        
        internal static string SL_SIG_MONITOR_OUTAGE {
            get {
                return ResourceManager.GetString("SL_SIG_MONITOR_OUTAGE", resourceCulture);
            }
        }
        
        internal static string SL_SIG_MOTOR_ON {
            get {
                return ResourceManager.GetString("SL_SIG_MOTOR_ON", resourceCulture);
            }
        }
        
        internal static string SL_SIG_NO_ACCU {
            get {
                return ResourceManager.GetString("SL_SIG_NO_ACCU", resourceCulture);
            }
        }
        
        internal static string SL_SIG_OK {
            get {
                return ResourceManager.GetString("SL_SIG_OK", resourceCulture);
            }
        }
        
        internal static string SL_SIG_OVERLOAD_H {
            get {
                return ResourceManager.GetString("SL_SIG_OVERLOAD_H", resourceCulture);
            }
        }
        
        internal static string SL_SIG_OVERLOAD_MAINS_OK {
            get {
                return ResourceManager.GetString("SL_SIG_OVERLOAD_MAINS_OK", resourceCulture);
            }
        }
        
        internal static string SL_SIG_POL_CLOSE {
            get {
                return ResourceManager.GetString("SL_SIG_POL_CLOSE", resourceCulture);
            }
        }
        
        internal static string SL_SIG_POL_OPEN {
            get {
                return ResourceManager.GetString("SL_SIG_POL_OPEN", resourceCulture);
            }
        }
        
        internal static string SL_SIG_POST_TANDEM {
            get {
                return ResourceManager.GetString("SL_SIG_POST_TANDEM", resourceCulture);
            }
        }
        
        internal static string SL_SIG_RA {
            get {
                return ResourceManager.GetString("SL_SIG_RA", resourceCulture);
            }
        }
        
        internal static string SL_SIG_RELAY_ACTIVE {
            get {
                return ResourceManager.GetString("SL_SIG_RELAY_ACTIVE", resourceCulture);
            }
        }
        
        internal static string SL_SIG_RELAY_CONDITION {
            get {
                return ResourceManager.GetString("SL_SIG_RELAY_CONDITION", resourceCulture);
            }
        }
        
        internal static string SL_SIG_RESET {
            get {
                return ResourceManager.GetString("SL_SIG_RESET", resourceCulture);
            }
        }
        
        internal static string SL_SIG_RETRIGGER {
            get {
                return ResourceManager.GetString("SL_SIG_RETRIGGER", resourceCulture);
            }
        }
        
        internal static string SL_SIG_RUNNING {
            get {
                return ResourceManager.GetString("SL_SIG_RUNNING", resourceCulture);
            }
        }
        
        internal static string SL_SIG_STARTUP {
            get {
                return ResourceManager.GetString("SL_SIG_STARTUP", resourceCulture);
            }
        }
        
        internal static string SL_SIG_SYSTEM_INIT {
            get {
                return ResourceManager.GetString("SL_SIG_SYSTEM_INIT", resourceCulture);
            }
        }
        
        internal static string SL_SIG_SYSTEM_START {
            get {
                return ResourceManager.GetString("SL_SIG_SYSTEM_START", resourceCulture);
            }
        }
        
        internal static string SL_SIG_TERMINATE {
            get {
                return ResourceManager.GetString("SL_SIG_TERMINATE", resourceCulture);
            }
        }
        
        internal static string SL_SIG_UNBRAKE {
            get {
                return ResourceManager.GetString("SL_SIG_UNBRAKE", resourceCulture);
            }
        }
        
        internal static string SL_SIG_UNDERVOLTAGE {
            get {
                return ResourceManager.GetString("SL_SIG_UNDERVOLTAGE", resourceCulture);
            }
        }
        
        internal static string SL_SIG_USE_ACCU {
            get {
                return ResourceManager.GetString("SL_SIG_USE_ACCU", resourceCulture);
            }
        }
        
        internal static string SL_SIG_WTS {
            get {
                return ResourceManager.GetString("SL_SIG_WTS", resourceCulture);
            }
        }
        
        internal static string SL_SK3MODUS {
            get {
                return ResourceManager.GetString("SL_SK3MODUS", resourceCulture);
            }
        }
        
        internal static string SL_STAT_ACCU_DISCHARGE {
            get {
                return ResourceManager.GetString("SL_STAT_ACCU_DISCHARGE", resourceCulture);
            }
        }
        
        internal static string SL_STAT_BCLOSE {
            get {
                return ResourceManager.GetString("SL_STAT_BCLOSE", resourceCulture);
            }
        }
        
        internal static string SL_STAT_BOPEN {
            get {
                return ResourceManager.GetString("SL_STAT_BOPEN", resourceCulture);
            }
        }
        
        internal static string SL_STAT_BRESET {
            get {
                return ResourceManager.GetString("SL_STAT_BRESET", resourceCulture);
            }
        }
        
        internal static string SL_STAT_BRESET_CLOSE {
            get {
                return ResourceManager.GetString("SL_STAT_BRESET_CLOSE", resourceCulture);
            }
        }
        
        internal static string SL_STAT_BRESET_EXT {
            get {
                return ResourceManager.GetString("SL_STAT_BRESET_EXT", resourceCulture);
            }
        }
        
        internal static string SL_STAT_BRESET_INT {
            get {
                return ResourceManager.GetString("SL_STAT_BRESET_INT", resourceCulture);
            }
        }
        
        internal static string SL_STAT_BSTOP {
            get {
                return ResourceManager.GetString("SL_STAT_BSTOP", resourceCulture);
            }
        }
        
        internal static string SL_STAT_BUSERROR {
            get {
                return ResourceManager.GetString("SL_STAT_BUSERROR", resourceCulture);
            }
        }
        
        internal static string SL_STAT_BUSNOTANSWERED {
            get {
                return ResourceManager.GetString("SL_STAT_BUSNOTANSWERED", resourceCulture);
            }
        }
        
        internal static string SL_STAT_CLOSE {
            get {
                return ResourceManager.GetString("SL_STAT_CLOSE", resourceCulture);
            }
        }
        
        internal static string SL_STAT_CLOSE_BLOCKED {
            get {
                return ResourceManager.GetString("SL_STAT_CLOSE_BLOCKED", resourceCulture);
            }
        }
        
        internal static string SL_STAT_CLOSE_END_POSITION {
            get {
                return ResourceManager.GetString("SL_STAT_CLOSE_END_POSITION", resourceCulture);
            }
        }
        
        internal static string SL_STAT_CLOSE_END_SWITCH {
            get {
                return ResourceManager.GetString("SL_STAT_CLOSE_END_SWITCH", resourceCulture);
            }
        }
        
        internal static string SL_STAT_CLOSE_OVERLOAD {
            get {
                return ResourceManager.GetString("SL_STAT_CLOSE_OVERLOAD", resourceCulture);
            }
        }
        
        internal static string SL_STAT_CLOSE_STOP {
            get {
                return ResourceManager.GetString("SL_STAT_CLOSE_STOP", resourceCulture);
            }
        }
        
        internal static string SL_STAT_CLOSE_STOP_CUTOFF {
            get {
                return ResourceManager.GetString("SL_STAT_CLOSE_STOP_CUTOFF", resourceCulture);
            }
        }
        
        internal static string SL_STAT_CLOSE_STOP_MANUELL {
            get {
                return ResourceManager.GetString("SL_STAT_CLOSE_STOP_MANUELL", resourceCulture);
            }
        }

        internal static string SL_STAT_CLOSE_STOP_USER {
            get {
                return ResourceManager.GetString("SL_STAT_CLOSE_STOP_USER", resourceCulture);
            }
        }

        internal static string SL_STAT_CLOSE_STROKELIMIT {
            get {
                return ResourceManager.GetString("SL_STAT_CLOSE_STROKELIMIT", resourceCulture);
            }
        }
        
        internal static string SL_STAT_CLOSE_TANDEM {
            get {
                return ResourceManager.GetString("SL_STAT_CLOSE_TANDEM", resourceCulture);
            }
        }
        
        internal static string SL_STAT_CLOSE_UNDERVOLTAGE {
            get {
                return ResourceManager.GetString("SL_STAT_CLOSE_UNDERVOLTAGE", resourceCulture);
            }
        }
        
        internal static string SL_STAT_EXT_RESET_POL_CLOSE {
            get {
                return ResourceManager.GetString("SL_STAT_EXT_RESET_POL_CLOSE", resourceCulture);
            }
        }
        
        internal static string SL_STAT_EXT_RESET_POL_OPEN {
            get {
                return ResourceManager.GetString("SL_STAT_EXT_RESET_POL_OPEN", resourceCulture);
            }
        }
        
        internal static string SL_STAT_FAIL_CHARGING {
            get {
                return ResourceManager.GetString("SL_STAT_FAIL_CHARGING", resourceCulture);
            }
        }
        
        internal static string SL_STAT_FAIL_FUSE {
            get {
                return ResourceManager.GetString("SL_STAT_FAIL_FUSE", resourceCulture);
            }
        }
        
        internal static string SL_STAT_FAIL_MOT {
            get {
                return ResourceManager.GetString("SL_STAT_FAIL_MOT", resourceCulture);
            }
        }
        
        internal static string SL_STAT_FAIL_POWERSUPPLY {
            get {
                return ResourceManager.GetString("SL_STAT_FAIL_POWERSUPPLY", resourceCulture);
            }
        }
        
        internal static string SL_STAT_HALL_FAIL {
            get {
                return ResourceManager.GetString("SL_STAT_HALL_FAIL", resourceCulture);
            }
        }
        
        internal static string SL_STAT_INIT_FAIL {
            get {
                return ResourceManager.GetString("SL_STAT_INIT_FAIL", resourceCulture);
            }
        }
        
        internal static string SL_STAT_LINE {
            get {
                return ResourceManager.GetString("SL_STAT_LINE", resourceCulture);
            }
        }
        
        internal static string SL_STAT_MAINS_FAILURE {
            get {
                return ResourceManager.GetString("SL_STAT_MAINS_FAILURE", resourceCulture);
            }
        }
        
        internal static string SL_STAT_OPEN {
            get {
                return ResourceManager.GetString("SL_STAT_OPEN", resourceCulture);
            }
        }
        
        internal static string SL_STAT_OPEN_BLOCKED {
            get {
                return ResourceManager.GetString("SL_STAT_OPEN_BLOCKED", resourceCulture);
            }
        }
        
        internal static string SL_STAT_OPEN_END_POSITION {
            get {
                return ResourceManager.GetString("SL_STAT_OPEN_END_POSITION", resourceCulture);
            }
        }
        
        internal static string SL_STAT_OPEN_END_SWITCH {
            get {
                return ResourceManager.GetString("SL_STAT_OPEN_END_SWITCH", resourceCulture);
            }
        }
        
        internal static string SL_STAT_OPEN_OVERLOAD {
            get {
                return ResourceManager.GetString("SL_STAT_OPEN_OVERLOAD", resourceCulture);
            }
        }
        
        internal static string SL_STAT_OPEN_STOP {
            get {
                return ResourceManager.GetString("SL_STAT_OPEN_STOP", resourceCulture);
            }
        }
        
        internal static string SL_STAT_OPEN_STOP_CUTOFF {
            get {
                return ResourceManager.GetString("SL_STAT_OPEN_STOP_CUTOFF", resourceCulture);
            }
        }
        
        internal static string SL_STAT_OPEN_STOP_MANUELL {
            get {
                return ResourceManager.GetString("SL_STAT_OPEN_STOP_MANUELL", resourceCulture);
            }
        }

        internal static string SL_STAT_OPEN_STOP_USER {
            get {
                return ResourceManager.GetString("SL_STAT_OPEN_STOP_USER", resourceCulture);
            }
        }

        internal static string SL_STAT_OPEN_STROKELIMIT {
            get {
                return ResourceManager.GetString("SL_STAT_OPEN_STROKELIMIT", resourceCulture);
            }
        }
        
        internal static string SL_STAT_OPEN_TANDEM {
            get {
                return ResourceManager.GetString("SL_STAT_OPEN_TANDEM", resourceCulture);
            }
        }
        
        internal static string SL_STAT_OPEN_UNDERVOLTAGE {
            get {
                return ResourceManager.GetString("SL_STAT_OPEN_UNDERVOLTAGE", resourceCulture);
            }
        }

        internal static string SL_STAT_OVERLOAD_24V {
            get {
                return ResourceManager.GetString("SL_STAT_OVERLOAD_24V", resourceCulture);
            }
        }
        
        internal static string SL_STAT_OVERLOAD_LINE {
            get {
                return ResourceManager.GetString("SL_STAT_OVERLOAD_LINE", resourceCulture);
            }
        }
        
        internal static string SL_STAT_RPM_DEVIATION {
            get {
                return ResourceManager.GetString("SL_STAT_RPM_DEVIATION", resourceCulture);
            }
        }
        
        internal static string SL_STAT_STOP {
            get {
                return ResourceManager.GetString("SL_STAT_STOP", resourceCulture);
            }
        }
        
        internal static string SL_STAT_STOP_BUS {
            get {
                return ResourceManager.GetString("SL_STAT_STOP_BUS", resourceCulture);
            }
        }
        
        internal static string SL_STAT_STOP_INTERRUPT {
            get {
                return ResourceManager.GetString("SL_STAT_STOP_INTERRUPT", resourceCulture);
            }
        }
        
        internal static string SL_STAT_STOP_OVERLOAD {
            get {
                return ResourceManager.GetString("SL_STAT_STOP_OVERLOAD", resourceCulture);
            }
        }
        
        internal static string SL_STAT_STOP_TANDEM {
            get {
                return ResourceManager.GetString("SL_STAT_STOP_TANDEM", resourceCulture);
            }
        }
        
        internal static string SL_STAT_STOP_UNDERVOLTAGE {
            get {
                return ResourceManager.GetString("SL_STAT_STOP_UNDERVOLTAGE", resourceCulture);
            }
        }
        
        internal static string SL_STAT_WIDERANTAST {
            get {
                return ResourceManager.GetString("SL_STAT_WIDERANTAST", resourceCulture);
            }
        }
        
        internal static string SL_STATUS_MAINS {
            get {
                return ResourceManager.GetString("SL_STATUS_MAINS", resourceCulture);
            }
        }
        
        internal static string SL_STR_NAME {
            get {
                return ResourceManager.GetString("SL_STR_NAME", resourceCulture);
            }
        }
        
        internal static string SL_STROKECURRENT {
            get {
                return ResourceManager.GetString("SL_STROKECURRENT", resourceCulture);
            }
        }
        
        internal static string SL_STROKEMAX {
            get {
                return ResourceManager.GetString("SL_STROKEMAX", resourceCulture);
            }
        }
        
        internal static string SL_STROKESOFTCLOSE {
            get {
                return ResourceManager.GetString("SL_STROKESOFTCLOSE", resourceCulture);
            }
        }

        internal static string SL_SVTIME_S {
            get {
                return ResourceManager.GetString("SL_SVTIME_S", resourceCulture);
            }
        }
        
        internal static string SL_SYNCHRO_ADDRESS {
            get {
                return ResourceManager.GetString("SL_SYNCHRO_ADDRESS", resourceCulture);
            }
        }
        
        internal static string SL_TARGET_CURRENT {
            get {
                return ResourceManager.GetString("SL_TARGET_CURRENT", resourceCulture);
            }
        }
        
        internal static string SL_TARGET_IMPULSE_US {
            get {
                return ResourceManager.GetString("SL_TARGET_IMPULSE_US", resourceCulture);
            }
        }
        
        internal static string SL_TARGET_RPM {
            get {
                return ResourceManager.GetString("SL_TARGET_RPM", resourceCulture);
            }
        }
        
        internal static string SL_TARGET_STROKE {
            get {
                return ResourceManager.GetString("SL_TARGET_STROKE", resourceCulture);
            }
        }
        
        internal static string SL_THERMO_DELAY {
            get {
                return ResourceManager.GetString("SL_THERMO_DELAY", resourceCulture);
            }
        }
        
        internal static string SL_UPTIME {
            get {
                return ResourceManager.GetString("SL_UPTIME", resourceCulture);
            }
        }
        
        internal static string SL_VENT_BUTTONS {
            get {
                return ResourceManager.GetString("SL_VENT_BUTTONS", resourceCulture);
            }
        }
        
        internal static string SL_VENT_LISTEN_GROUPS {
            get {
                return ResourceManager.GetString("SL_VENT_LISTEN_GROUPS", resourceCulture);
            }
        }
        
        internal static string SL_VENT_SAFE {
            get {
                return ResourceManager.GetString("SL_VENT_SAFE", resourceCulture);
            }
        }
        
        internal static string SL_VENT_TIMER_DELAY {
            get {
                return ResourceManager.GetString("SL_VENT_TIMER_DELAY", resourceCulture);
            }
        }
        
        internal static string SL_VENT_TIMER_DURATION {
            get {
                return ResourceManager.GetString("SL_VENT_TIMER_DURATION", resourceCulture);
            }
        }
        
        internal static string SL_VENT_TIMER_ON {
            get {
                return ResourceManager.GetString("SL_VENT_TIMER_ON", resourceCulture);
            }
        }
        
        internal static string SL_VOLTAGE_H {
            get {
                return ResourceManager.GetString("SL_VOLTAGE_H", resourceCulture);
            }
        }
        
        internal static string SL_VOLTAGE_MAINS_OK {
            get {
                return ResourceManager.GetString("SL_VOLTAGE_MAINS_OK", resourceCulture);
            }
        }
        
        internal static string SL_WTS_ON_MAINS_FAILURE {
            get {
                return ResourceManager.GetString("SL_WTS_ON_MAINS_FAILURE", resourceCulture);
            }
        }
        
        internal static string SLCAT_ACCESS {
            get {
                return ResourceManager.GetString("SLCAT_ACCESS", resourceCulture);
            }
        }
        
        internal static string SLCAT_ADC {
            get {
                return ResourceManager.GetString("SLCAT_ADC", resourceCulture);
            }
        }
        
        internal static string SLCAT_CLOSEBEHAVIOUR {
            get {
                return ResourceManager.GetString("SLCAT_CLOSEBEHAVIOUR", resourceCulture);
            }
        }
        
        internal static string SLCAT_COUNTERS {
            get {
                return ResourceManager.GetString("SLCAT_COUNTERS", resourceCulture);
            }
        }
        
        internal static string SLCAT_COUNTERS_EXTBUS {
            get {
                return ResourceManager.GetString("SLCAT_COUNTERS_EXTBUS", resourceCulture);
            }
        }
        
        internal static string SLCAT_COUNTERS_INPUTS {
            get {
                return ResourceManager.GetString("SLCAT_COUNTERS_INPUTS", resourceCulture);
            }
        }
        
        internal static string SLCAT_COUNTERS_LINES {
            get {
                return ResourceManager.GetString("SLCAT_COUNTERS_LINES", resourceCulture);
            }
        }
        
        internal static string SLCAT_COUNTERS_MODBUS {
            get {
                return ResourceManager.GetString("SLCAT_COUNTERS_MODBUS", resourceCulture);
            }
        }
        
        internal static string SLCAT_COUNTERS_MOTORS {
            get {
                return ResourceManager.GetString("SLCAT_COUNTERS_MOTORS", resourceCulture);
            }
        }
        
        internal static string SLCAT_COUNTERS_POWER {
            get {
                return ResourceManager.GetString("SLCAT_COUNTERS_POWER", resourceCulture);
            }
        }
        
        internal static string SLCAT_COUNTERS_SL2 {
            get {
                return ResourceManager.GetString("SLCAT_COUNTERS_SL2", resourceCulture);
            }
        }
        
        internal static string SLCAT_DIN {
            get {
                return ResourceManager.GetString("SLCAT_DIN", resourceCulture);
            }
        }
        
        internal static string SLCAT_DOC {
            get {
                return ResourceManager.GetString("SLCAT_DOC", resourceCulture);
            }
        }
        
        internal static string SLCAT_EXTBUS485 {
            get {
                return ResourceManager.GetString("SLCAT_EXTBUS485", resourceCulture);
            }
        }
        
        internal static string SLCAT_FEVENTS {
            get {
                return ResourceManager.GetString("SLCAT_FEVENTS", resourceCulture);
            }
        }
        
        internal static string SLCAT_PAR_ALARM {
            get {
                return ResourceManager.GetString("SLCAT_PAR_ALARM", resourceCulture);
            }
        }
        
        internal static string SLCAT_PAR_ANALOG_CONTROL {
            get {
                return ResourceManager.GetString("SLCAT_PAR_ANALOG_CONTROL", resourceCulture);
            }
        }
        
        internal static string SLCAT_PAR_INSPECTION {
            get {
                return ResourceManager.GetString("SLCAT_PAR_INSPECTION", resourceCulture);
            }
        }
        
        internal static string SLCAT_PAR_RELAY {
            get {
                return ResourceManager.GetString("SLCAT_PAR_RELAY", resourceCulture);
            }
        }
        
        internal static string SLCAT_PAR_VBUTTON {
            get {
                return ResourceManager.GetString("SLCAT_PAR_VBUTTON", resourceCulture);
            }
        }
        
        internal static string SLCAT_PAR_VENT {
            get {
                return ResourceManager.GetString("SLCAT_PAR_VENT", resourceCulture);
            }
        }
        
        internal static string SLCAT_PARAMS {
            get {
                return ResourceManager.GetString("SLCAT_PARAMS", resourceCulture);
            }
        }
        
        internal static string SLCAT_PRODUCT {
            get {
                return ResourceManager.GetString("SLCAT_PRODUCT", resourceCulture);
            }
        }
        
        internal static string SLCAT_RTFLAGS {
            get {
                return ResourceManager.GetString("SLCAT_RTFLAGS", resourceCulture);
            }
        }
        
        internal static string SLCAT_STATUS {
            get {
                return ResourceManager.GetString("SLCAT_STATUS", resourceCulture);
            }
        }
        
        internal static string SLCAT_VENT_TIMER {
            get {
                return ResourceManager.GetString("SLCAT_VENT_TIMER", resourceCulture);
            }
        }
        
        internal static string Slow {
            get {
                return ResourceManager.GetString("Slow", resourceCulture);
            }
        }
        
        internal static string Small_Token_Amount {
            get {
                return ResourceManager.GetString("Small Token Amount", resourceCulture);
            }
        }
        
        internal static string smoke_detector {
            get {
                return ResourceManager.GetString("smoke detector", resourceCulture);
            }
        }
        
        internal static string Software_version {
            get {
                return ResourceManager.GetString("Software version", resourceCulture);
            }
        }
        
        internal static string Spindle_Actuator {
            get {
                return ResourceManager.GetString("Spindle Actuator", resourceCulture);
            }
        }
        
        internal static string Statistic {
            get {
                return ResourceManager.GetString("Statistic", resourceCulture);
            }
        }
        
        internal static string Statistics {
            get {
                return ResourceManager.GetString("Statistics", resourceCulture);
            }
        }
        
        internal static string status_failed_to_load {
            get {
                return ResourceManager.GetString("status failed to load", resourceCulture);
            }
        }
        
        internal static string status_loaded {
            get {
                return ResourceManager.GetString("status loaded", resourceCulture);
            }
        }
        
        internal static string stop {
            get {
                return ResourceManager.GetString("stop", resourceCulture);
            }
        }
        
        internal static string stored_successfully {
            get {
                return ResourceManager.GetString("stored successfully", resourceCulture);
            }
        }
        
        internal static string stroke_limit {
            get {
                return ResourceManager.GetString("stroke limit", resourceCulture);
            }
        }
        
        internal static string Success_after {
            get {
                return ResourceManager.GetString("Success after", resourceCulture);
            }
        }
        
        internal static string Supported_Devices {
            get {
                return ResourceManager.GetString("Supported Devices", resourceCulture);
            }
        }
        
        internal static string Synchro_Master___Single_operation {
            get {
                return ResourceManager.GetString("Synchro Master / Single operation", resourceCulture);
            }
        }

        internal static string The_module_was_released_successfully_ {
            get {
                return ResourceManager.GetString("The module was released successfully.", resourceCulture);
            }
        }
        
        internal static string There_is_a_new_version_available {
            get {
                return ResourceManager.GetString("There is a new version available", resourceCulture);
            }
        }
        
        internal static string thermostat {
            get {
                return ResourceManager.GetString("thermostat", resourceCulture);
            }
        }
        
        internal static string This_device_is_not_supported {
            get {
                return ResourceManager.GetString("This device is not supported", resourceCulture);
            }
        }
        
        internal static string this_is_default_value {
            get {
                return ResourceManager.GetString("this is default value", resourceCulture);
            }
        }
        
        internal static string This_license_is_expired__Please_contact_us_to_purchase_a_new_license_ {
            get {
                return ResourceManager.GetString("This license is expired. Please contact us to purchase a new license.", resourceCulture);
            }
        }
        
        internal static string This_license_is_not_valid__Please_check_your_entries_and_try_again_ {
            get {
                return ResourceManager.GetString("This license is not valid. Please check your entries and try again.", resourceCulture);
            }
        }
        
        internal static string This_license_is_not_valid_for_this_version_of_the_program__Please_contact_us_to_purchase_a_new_license_ {
            get {
                return ResourceManager.GetString("This license is not valid for this version of the program. Please contact us to purchase a" +
                        " new license.", resourceCulture);
            }
        }
        
        internal static string This_MSHEV_version_is_not_supported_by_this_software_ {
            get {
                return ResourceManager.GetString("This MSHEV version is not supported by this software.", resourceCulture);
            }
        }
        
        internal static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        internal static string timed {
            get {
                return ResourceManager.GetString("timed", resourceCulture);
            }
        }
        
        internal static string Timeout {
            get {
                return ResourceManager.GetString("Timeout", resourceCulture);
            }
        }
        
        internal static string Token_redeemed {
            get {
                return ResourceManager.GetString("Token redeemed", resourceCulture);
            }
        }
        
        internal static string transmit_data {
            get {
                return ResourceManager.GetString("transmit data", resourceCulture);
            }
        }
        
        internal static string transmit_data_to_the_device {
            get {
                return ResourceManager.GetString("transmit data to the device", resourceCulture);
            }
        }
        
        internal static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        internal static string Unable_to_check_for_update {
            get {
                return ResourceManager.GetString("Unable to check for update", resourceCulture);
            }
        }
        
        internal static string undefined {
            get {
                return ResourceManager.GetString("undefined", resourceCulture);
            }
        }
        
        internal static string undercurrent {
            get {
                return ResourceManager.GetString("undercurrent", resourceCulture);
            }
        }
        
        internal static string undervoltage {
            get {
                return ResourceManager.GetString("undervoltage", resourceCulture);
            }
        }
        
        internal static string unknown {
            get {
                return ResourceManager.GetString("unknown", resourceCulture);
            }
        }
        
        internal static string unknown_compact_control_unit {
            get {
                return ResourceManager.GetString("unknown compact control unit", resourceCulture);
            }
        }
        
        internal static string unknown_device {
            get {
                return ResourceManager.GetString("unknown device", resourceCulture);
            }
        }
        
        internal static string unlimited {
            get {
                return ResourceManager.GetString("unlimited", resourceCulture);
            }
        }
        
        internal static string unlocked {
            get {
                return ResourceManager.GetString("unlocked", resourceCulture);
            }
        }
        
        internal static string Unregister {
            get {
                return ResourceManager.GetString("Unregister", resourceCulture);
            }
        }
        
        internal static string unresponsive_device {
            get {
                return ResourceManager.GetString("unresponsive device", resourceCulture);
            }
        }
        
        internal static string unterminated {
            get {
                return ResourceManager.GetString("unterminated", resourceCulture);
            }
        }
        
        internal static string update_failed {
            get {
                return ResourceManager.GetString("update failed", resourceCulture);
            }
        }
        
        internal static string update_firmware {
            get {
                return ResourceManager.GetString("update firmware", resourceCulture);
            }
        }
        
        internal static string update_pending {
            get {
                return ResourceManager.GetString("update pending", resourceCulture);
            }
        }
        
        internal static string updated_successfully {
            get {
                return ResourceManager.GetString("updated successfully", resourceCulture);
            }
        }
        
        internal static string Updating {
            get {
                return ResourceManager.GetString("Updating", resourceCulture);
            }
        }
        
        internal static string Uptime {
            get {
                return ResourceManager.GetString("Uptime", resourceCulture);
            }
        }
        
        internal static string USB_adapter_driver_not_found__Please_check_if_the_FTDI_driver_is_installed_properly_ {
            get {
                return ResourceManager.GetString("USB adapter driver not found. Please check if the FTDI driver is installed properly.", resourceCulture);
            }
        }
        
        internal static string use_the_standard_previous_value {
            get {
                return ResourceManager.GetString("use the standard/previous value", resourceCulture);
            }
        }
        
        internal static string use_virtual_keyboard {
            get {
                return ResourceManager.GetString("use virtual keyboard", resourceCulture);
            }
        }
        
        internal static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        
        internal static string user_name {
            get {
                return ResourceManager.GetString("user name", resourceCulture);
            }
        }
        
        internal static string user_request {
            get {
                return ResourceManager.GetString("user request", resourceCulture);
            }
        }
        
        internal static string Valid_for {
            get {
                return ResourceManager.GetString("Valid for", resourceCulture);
            }
        }
        
        internal static string value {
            get {
                return ResourceManager.GetString("value", resourceCulture);
            }
        }
        
        internal static string VB {
            get {
                return ResourceManager.GetString("VB", resourceCulture);
            }
        }
        
        internal static string Vent_Group {
            get {
                return ResourceManager.GetString("Vent Group", resourceCulture);
            }
        }
        
        internal static string vent_source {
            get {
                return ResourceManager.GetString("vent source", resourceCulture);
            }
        }
        
        internal static string Ventilation_on {
            get {
                return ResourceManager.GetString("Ventilation on", resourceCulture);
            }
        }
        
        internal static string VG {
            get {
                return ResourceManager.GetString("VG", resourceCulture);
            }
        }
        
        internal static string voltage {
            get {
                return ResourceManager.GetString("voltage", resourceCulture);
            }
        }
        
        internal static string Warning__You_are_about_to_flash_a_new_firmware_onto_your_Device__Save_the_current_configuration_before_flashing__So_you_can_check_if_it_flashed_correctly_ {
            get {
                return ResourceManager.GetString("Warning: You are about to flash a new firmware onto your Device. Save the current configura" +
                        "tion before flashing. So you can check if it flashed correctly.", resourceCulture);
            }
        }
        
        internal static string warning_am930 {
            get {
                return ResourceManager.GetString("warning_am930", resourceCulture);
            }
        }
        
        internal static string warning_close_eco {
            get {
                return ResourceManager.GetString("warning_close_eco", resourceCulture);
            }
        }
        
        internal static string warning_df {
            get {
                return ResourceManager.GetString("warning_df", resourceCulture);
            }
        }
        
        internal static string warning_scakt {
            get {
                return ResourceManager.GetString("warning_scakt", resourceCulture);
            }
        }
        
        internal static string warning_tnot {
            get {
                return ResourceManager.GetString("warning_tnot", resourceCulture);
            }
        }
        
        internal static string Wartung_durchfuehren_in {
            get {
                return ResourceManager.GetString("Wartung durchfuehren in", resourceCulture);
            }
        }
        
        internal static string weather_station {
            get {
                return ResourceManager.GetString("weather station", resourceCulture);
            }
        }
        
        internal static string Welcome_to {
            get {
                return ResourceManager.GetString("Welcome to", resourceCulture);
            }
        }
        
        internal static string Wrong_product_connected_for_desired_firmware {
            get {
                return ResourceManager.GetString("Wrong product connected for desired firmware", resourceCulture);
            }
        }
        
        internal static string yes {
            get {
                return ResourceManager.GetString("yes", resourceCulture);
            }
        }
        
        internal static string You_are_up_to_date {
            get {
                return ResourceManager.GetString("You are up to date", resourceCulture);
            }
        }
        
        internal static string You_don_t_have_enough_Tokens__Do_you_want_to_redeem_a_Code_ {
            get {
                return ResourceManager.GetString("You don\'t have enough Tokens. Do you want to redeem a Code?", resourceCulture);
            }
        }
        
        internal static string You_don_t_have_enough_Tokens__Do_yout_want_to_redeem_a_Code_ {
            get {
                return ResourceManager.GetString("You don\'t have enough Tokens. Do yout want to redeem a Code?", resourceCulture);
            }
        }
        
        internal static string You_have_less_than_10_Tokens_avaliable_ {
            get {
                return ResourceManager.GetString("You have less than 10 Tokens avaliable.", resourceCulture);
            }
        }
        
        internal static string You_have_to_pay {
            get {
                return ResourceManager.GetString("You have to pay", resourceCulture);
            }
        }
        
        internal static string You_have_to_pay_ {
            get {
                return ResourceManager.GetString("You have to pay:", resourceCulture);
            }
        }
        
        internal static string Your_Cable_Licence_has_expired__To_prolong_your_licence_2_Tokens_will_be_subtracted_ {
            get {
                return ResourceManager.GetString("Your Cable Licence has expired. To prolong your licence 2 Tokens will be subtracted.", resourceCulture);
            }
        }
        
        internal static string Your_SICO_Link_USB_has_to_be_updated_ {
            get {
                return ResourceManager.GetString("Your SICO Link USB has to be updated.", resourceCulture);
            }
        }
        
        internal static string zi100_hblink {
            get {
                return ResourceManager.GetString("zi100_hblink", resourceCulture);
            }
        }
    }
}
