/*
 * Runs two LoRa radio jobs for FormMain: changing every sensor to a new channel and mode, and
 * recovering sensors lost after such a change. Each method creates a ProgressDialog, starts a
 * worker thread running the job, then blocks in ShowDialog until the worker closes the dialog. The
 * worker sets isProcessRunning while it runs, resets and polls the shared sensorResponseStatus1
 * and sensorResponseStatus2 arrays, and calls ChangeSystemRadioAll, ChangeRouterRadioAll and
 * WriteAllConfigurationsToFile. Every wait is a busy loop on Environment.TickCount with
 * Application.DoEvents, ending when the polled flags are all true or a time limit passes. The code
 * here only clears or restores these flags, so a wait can end early only if something else sets
 * them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI;
using System.Threading;
using FTD2XX_NET;

namespace SolvaTo
{
    public partial class FormMain
    {
        /// <summary>
        /// Moves the router to the target channel and mode and waits for lost sensors to answer
        /// there. If any answer, it moves the whole system back to the original channel and mode
        /// and checks that every sensor answers. If none answer, it returns only the router to the
        /// original settings.
        /// </summary>
        private void LoraCheckForLostSensors(byte originalchannel, byte targetchannel, byte originalmode, byte targetmode)
        {
            // Copy of both columns of sensorResponseStatus1 taken before any radio change. Sensors
            // already communicating (column 1 true) can later be told apart from newly found ones
            // at the listing below. The detection column is also re-applied from this copy on
            // every pass of the first wait.
            bool[,] sensorResponseStatus1Snapshot = new bool[sensorResponseStatus1.GetLength(0), sensorResponseStatus1.GetLength(1)];

            for (int i = 0; i < sensorResponseStatus1.GetLength(0); i++)
            {
                // Save previous sensors' detection status
                sensorResponseStatus1Snapshot[i, 0] = sensorResponseStatus1[i, 0];
                sensorResponseStatus1Snapshot[i, 1] = sensorResponseStatus1[i, 1];
            }

            // Create a progress bar on a new thread if the sensor is not found
            ProgressDialog progressDialog = new ProgressDialog();

            // Time limit for the final recheck only: 60000 ms when desiredADCsps is below 5,
            // otherwise 30000 ms. Split into 12 progress steps, that is 5000 ms or 2500 ms per
            // step.
            int timeToWaitForSensor;
            if (this.desiredADCsps < 5)
                timeToWaitForSensor = 60000;
            else
                timeToWaitForSensor = 30000;

            // Everything in this delegate runs on the worker thread started below while the
            // calling thread sits in ShowDialog.
            ThreadStart threadDelegate = new ThreadStart(delegate ()
            {
                // Stays true for the whole job and is cleared at the end of the delegate, after
                // the dialog close is requested, whichever branch was taken.
                this.isProcessRunning = true;

                    progressDialog.UpdateLabel("Searching for lost sensors. Please wait...");
                    progressDialog.UpdateProgress(5);

                    progressDialog.UpdateLabel("Searching for lost sensors. Please wait...");
                    progressDialog.UpdateProgress(5);

                    // The search runs only if the router switch reports success. On false the
                    // delegate skips straight to closing the dialog, with no message and no
                    // further radio change.
                    if (ChangeRouterRadioAll(targetchannel, targetmode))
                    {
                        // Puts the pre-search state back into the live array. Sensors that were
                        // already communicating therefore count as done in the loop test, and only
                        // the lost ones keep the wait going.
                        for (int i = 0; i < sensorResponseStatus1.GetLength(0); i++)
                        {
                            sensorResponseStatus1[i, 0] = sensorResponseStatus1Snapshot[i, 0];
                            sensorResponseStatus1[i, 1] = sensorResponseStatus1Snapshot[i, 1];
                        }

                        // Initialize checksum status
                        for (int i = 0; i < sensorResponseStatus2.GetLength(0); i++)
                        {
                            // Column 1 of sensorResponseStatus2 is what later decides whether any
                            // sensor answered on the target channel, so both columns start
                            // cleared.
                            sensorResponseStatus2[i, 0] = false; // Sensor response status
                            sensorResponseStatus2[i, 1] = false; // Check sum status
                        }

                        // Wait for confirmation
                        int startTime = System.Environment.TickCount;

                        // Set Elapsed time to zero
                        long elapsedTime = System.Environment.TickCount - startTime;
                        // Start of the current 60 s waiting window. It is moved forward when the
                        // operator chooses to keep waiting, which restarts both the progress steps
                        // and the prompt timer.
                        long elapsedTimeOffset = elapsedTime;
                        // Twelve 5000 ms steps make up one 60 s window; step i raises progress to
                        // 5 + 4(i+1), so 9 after 5 s and 53 after 60 s.
                        bool[] reachTimeblock = new bool[12];
                        for (int i = 0; i < reachTimeblock.Length; i++)
                        {
                            reachTimeblock[i] = false;
                        }
                        do
                        {
                            // Busy wait with no sleep: each pass calls DoEvents, recomputes the
                            // time, and re-tests the flags.
                            Application.DoEvents();
                            elapsedTime = System.Environment.TickCount - startTime;
                            for (int i = 0; i < reachTimeblock.Length; i++)
                            {
                                // Several steps can fire in one pass if a pass is slow. For
                                // example, at 12000 ms into the window, steps 0 and 1 both fire,
                                // giving progress 9 and then 13.
                                if ((!reachTimeblock[i]) && (elapsedTime - elapsedTimeOffset >= (i + 1) * 5000))
                                {
                                    reachTimeblock[i] = true;

                                    progressDialog.UpdateProgress(5 + (i + 1) * 4);
                                }
                            }

                            // On every pass, any sensor detected before the search is marked
                            // detected again. A cleared flag cannot hide it, whatever else updates
                            // the array.
                            for (int i = 0; i < sensorResponseStatus1.GetLength(0); i++)
                            {
                                if (sensorResponseStatus1Snapshot[i, 0])
                                {
                                    sensorResponseStatus1[i, 0] = sensorResponseStatus1Snapshot[i, 0];
                                }
                            }

                            // Asks the operator only after a full 60 s window has passed without
                            // every column 1 flag being true, and only within the first 600000 ms
                            // overall. For example, answering Yes at 60 s moves the offset to
                            // about 60000, so the next prompt comes near 120 s.
                            if ((elapsedTime - elapsedTimeOffset >= 60000) && (!IsAlltrue(sensorResponseStatus1, 1)) && (elapsedTime <= 600000))
                            {
                                DialogResult dialogResult = MessageBox.Show(
                                    "Some sensors not found.\n\nContinue waiting?",
                                    "", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2
                                    );
                                // Any answer other than Yes stops the wait early. The result is
                                // then judged on whatever checksum flags were set so far.
                                if (dialogResult != DialogResult.Yes)
                                {
                                    break;
                                }
                                else
                                {
                                    // Reset reachTimeblock
                                    for (int i = 0; i < reachTimeblock.Length; i++)
                                    {
                                        reachTimeblock[i] = false;
                                    }
                                    // The offset is taken from the current tick count, not from
                                    // elapsedTime. The time spent on the open message box is
                                    // therefore not counted in the new window.
                                    elapsedTimeOffset = System.Environment.TickCount - startTime;
                                    progressDialog.UpdateProgress(5);
                                }
                            }
                        } while ((!IsAlltrue(sensorResponseStatus1, 1)) && (elapsedTime <= 600000));


                        // The wait above ends on sensorResponseStatus1, but success is judged on
                        // sensorResponseStatus2 column 1. At least one true flag there takes the
                        // recovery path, and all false takes the failure branch below.
                        if (!IsAllfalse(sensorResponseStatus2, 1))
                        {
                            // If sensors are found, remind operator that lost sensors found
                            string foundsensors = "";
                            for (int i = 0; i < sensorResponseStatus2.GetLength(0); i++)
                            {
                                // Lists a sensor only if its checksum flag is set, it has an entry
                                // in CurrentSensorConfig (index below the array length), and it
                                // was not communicating before the search. Each serial is followed
                                // by a comma, and the trailing comma stays in the label.
                                if ((sensorResponseStatus2[i, 1]) && (i < this.config.CurrentSensorConfig.Length) && (!sensorResponseStatus1Snapshot[i, 1]))
                                {
                                    foundsensors = foundsensors + this.config.CurrentSensorConfig[i].sensorSN.ToString() + ",";
                                }
                            }

                            progressDialog.UpdateLabel("Found some lost sensors: " + foundsensors);
                            progressDialog.UpdateProgress(55);
                            // Unlike the failure branch, which returns only the router, this call
                            // moves the whole system back to the original channel and mode.
                            this.ChangeSystemRadioAll(originalchannel, originalmode);

                            // Fixed 10 s busy wait with DoEvents. Any responses arriving during it
                            // are discarded by the reset of both arrays that follows.
                            int pauseStartTick = Environment.TickCount;
                            while (Environment.TickCount - pauseStartTick < 10000)
                            {
                                Application.DoEvents();
                            }

                            // Check the status again
                            progressDialog.UpdateLabel("Checking sensor status again. Please wait...");
                            progressDialog.UpdateProgress(60);

                            // Initialize sensor response status
                            for (int i = 0; i < sensorResponseStatus1.GetLength(0); i++)
                            {
                                sensorResponseStatus1[i, 0] = false; // Detection status
                                sensorResponseStatus1[i, 1] = false; // Communication status
                            }

                            // Initialize checksum status
                            for (int i = 0; i < sensorResponseStatus2.GetLength(0); i++)
                            {
                                sensorResponseStatus2[i, 0] = false; // Sensor response status
                                sensorResponseStatus2[i, 1] = false; // Check sum status
                            }

                            // Initialize the "Waiting" message on datagridviewSensorStatus
                            if (this.dataGridViewSensorSettings.InvokeRequired)
                            {
                                // The grid reset is posted to the grid's UI thread with
                                // BeginInvoke and not awaited, so it may run after the wait below
                                // has started.
                                this.dataGridViewSensorSettings.BeginInvoke(new Action(() =>
                                {
                                    InitializeSensorStatusDataGridView();
                                }));
                            }
                            else
                            {
                                InitializeSensorStatusDataGridView();
                            }

                            // Wait for confirmation
                            startTime = System.Environment.TickCount;

                            // Twelve steps of timeToWaitForSensor / 12 each; step i sets progress
                            // to 60 + 3(i+1). With 60000 ms that is one step every 5000 ms,
                            // reaching 96 at the limit.
                            reachTimeblock = new bool[12];
                            for (int i = 0; i < reachTimeblock.Length; i++)
                            {
                                reachTimeblock[i] = false;
                            }
                            // Ends as soon as every checksum flag in column 1 is true, or once
                            // elapsedTime reaches timeToWaitForSensor; the test uses a strict
                            // less-than.
                            do
                            {
                                Application.DoEvents();
                                elapsedTime = System.Environment.TickCount - startTime;
                                for (int i = 0; i < reachTimeblock.Length; i++)
                                {
                                    if ((!reachTimeblock[i]) && (elapsedTime >= (i + 1) * (timeToWaitForSensor / 12)))
                                    {
                                        reachTimeblock[i] = true;

                                        progressDialog.UpdateProgress(60 + (i + 1) * 3);
                                    }
                                }
                            } while ((!IsAlltrue(sensorResponseStatus2, 1)) && (elapsedTime < timeToWaitForSensor));
                            // This list names every sensor still silent on the original channel,
                            // not only those that were lost before the search.
                            if (!IsAlltrue(sensorResponseStatus2, 1))
                            {
                                foundsensors = "";
                                for (int i = 0; i < sensorResponseStatus2.GetLength(0); i++)
                                {
                                    if (!sensorResponseStatus2[i, 1])
                                    {
                                        foundsensors = foundsensors + this.config.CurrentSensorConfig[i].sensorSN.ToString() + ",";
                                    }
                                }

                                progressDialog.UpdateProgress(100);
                                // Substring drops the trailing comma. For example, "101,205," is
                                // shown as "101,205".
                                MessageBox.Show("Sensors " + foundsensors.Substring(0, foundsensors.Length - 1) + " are still lost." + "\nPlease try again.\n");
                            }
                            else
                            {
                                progressDialog.UpdateProgress(100);
                                MessageBox.Show("All lost sensors are found.");
                            }
                        }
                        else
                        {
                            // None of the lost sensors answered on the target channel. Only the
                            // router is returned to the original channel and mode, and the system
                            // radios are left unchanged.
                            MessageBox.Show("Unable to recover lost sensor(s). Please try again.");
                            progressDialog.UpdateLabel("Unable to recover any lost sensor(s). Please try again.");
                            // Progress stops at 96 here and is raised to 100 by the shared step
                            // after this branch.
                            progressDialog.UpdateProgress(96);
                            ChangeRouterRadioAll(originalchannel, originalmode);
                        }

                        progressDialog.UpdateProgress(100);
                    }
                

                // Close is posted to the dialog's own thread when called from the worker. Once it
                // runs, ShowDialog on the calling thread returns.
                if (progressDialog.InvokeRequired)
                {
                    progressDialog.BeginInvoke(new ThreadStart(progressDialog.Close));
                }
                else
                {
                    progressDialog.Close();
                }
                this.isProcessRunning = false;
            });

            // The worker starts before ShowDialog, so it may already be updating the dialog while
            // the dialog is still being shown.
            Thread thread = new Thread(threadDelegate);
            thread.Name = "Check for lost sensors";
            thread.Start();
            // Blocks the calling thread until the worker closes the dialog; the method returns
            // after that.
            progressDialog.ShowDialog();



        }



        /// <summary>
        /// Confirms that every sensor answers on the current channel, then switches the system to
        /// the target channel and mode, rechecks, and saves the configuration. When some sensors
        /// are silent first, the operator may cancel. Canceling restores the previous channel and
        /// mode selections in the settings and combo boxes, without calling any radio method or
        /// writing the file.
        /// </summary>
        private void LoraChangeChannel(byte originalchannel, byte targetchannel, byte originalmode, byte targetmode)
        {
            bool successful = true;

            // Create a progress bar on a new thread
            ProgressDialog progressDialog = new ProgressDialog();

            // Same limit as in the recovery method: 60000 ms below 5 desired sps, otherwise 30000
            // ms. It applies only to the recheck after the switch.
            int timeToWaitForSensor;
            if (this.desiredADCsps < 5)
                timeToWaitForSensor = 60000;
            else
                timeToWaitForSensor = 30000;

            ThreadStart threadDelegate = new ThreadStart(delegate ()
            {
                this.isProcessRunning = true;

                // The first status check always waits up to a fixed 60 s, whatever the sample
                // rate.
                progressDialog.UpdateLabel("Checking current sensor status. Please wait...");
                progressDialog.UpdateProgress(5);

                progressDialog.UpdateLabel("Checking current sensor status. Please wait...");
                progressDialog.UpdateProgress(10);

                // Initialize sensor response status
                for (int i = 0; i < sensorResponseStatus1.GetLength(0); i++)
                {
                    sensorResponseStatus1[i, 0] = false; // Detection status
                    sensorResponseStatus1[i, 1] = false; // Communication status
                }

                // Initialize checksum status
                for (int i = 0; i < sensorResponseStatus2.GetLength(0); i++)
                {
                    sensorResponseStatus2[i, 0] = false; // Sensor response status
                    sensorResponseStatus2[i, 1] = false; // Check sum status
                }

                // Wait until all sensors respond on the current channel
                int startTime = System.Environment.TickCount;
                // Six steps of 10000 ms; step i sets progress to 10 + 4(i+1), reaching 34 at 60 s,
                // the value used when the switch begins.
                bool[] reachTimeblock = new bool[6];
                for (int i = 0; i < reachTimeblock.Length; i++)
                {
                    reachTimeblock[i] = false;
                }
                long elapsedTime;

                // Ends when every checksum flag in column 1 is true, or once more than 60000 ms
                // have passed.
                do
                {
                    Application.DoEvents();
                    elapsedTime = System.Environment.TickCount - startTime;
                    for (int i = 0; i < reachTimeblock.Length; i++)
                    {
                        if ((!reachTimeblock[i]) && (elapsedTime >= (i + 1) * 10000))
                        {
                            reachTimeblock[i] = true;
                            progressDialog.UpdateProgress(10 + (i + 1) * 4);
                        }
                    }
                } while ((!this.IsAlltrue(sensorResponseStatus2, 1)) && (elapsedTime <= 60000));

                // All sensors answered on the current channel, so the switch happens without
                // asking the operator.
                if (this.IsAlltrue(sensorResponseStatus2, 1))
                {
                    progressDialog.UpdateLabel("All sensors are communicating well. Starting to change radio channel...");
                    progressDialog.UpdateProgress(34);

                    // Change all sensors to a new channel
                    ChangeSystemRadioAll(targetchannel, targetmode);

                    // After the switch, both arrays are cleared so only answers on the new channel
                    // count toward the recheck.
                    progressDialog.UpdateLabel("Checking sensor status again. Please wait...");
                    progressDialog.UpdateProgress(40);

                    // Initialize sensor response status
                    for (int i = 0; i < sensorResponseStatus1.GetLength(0); i++)
                    {
                        sensorResponseStatus1[i, 0] = false; // Detection status
                        sensorResponseStatus1[i, 1] = false; // Communication status
                    }

                    // Initialize checksum status
                    for (int i = 0; i < sensorResponseStatus2.GetLength(0); i++)
                    {
                        sensorResponseStatus2[i, 0] = false; // Sensor response status
                        sensorResponseStatus2[i, 1] = false; // Check sum status
                    }

                    // Initialize the "Waiting" message on datagridviewSensorStatus
                    if (this.dataGridViewSensorSettings.InvokeRequired)
                    {
                        this.dataGridViewSensorSettings.BeginInvoke(new Action(() =>
                        {
                            InitializeSensorStatusDataGridView();
                        }));
                    }
                    else
                    {
                        InitializeSensorStatusDataGridView();
                    }

                    // Wait for confirmation
                    reachTimeblock = new bool[12];
                    for (int i = 0; i < reachTimeblock.Length; i++)
                    {
                        reachTimeblock[i] = false;
                    }
                    // The timer restarts after the arrays and the grid reset are set up. Twelve
                    // steps of timeToWaitForSensor / 12 each set progress to 40 + 4(i+1), so 88 at
                    // the limit, for example one step every 2500 ms with 30000 ms.
                    startTime = System.Environment.TickCount;

                    do
                    {
                        Application.DoEvents();
                        elapsedTime = System.Environment.TickCount - startTime;
                        for (int i = 0; i < reachTimeblock.Length; i++)
                        {
                            if ((!reachTimeblock[i]) && (elapsedTime >= (i + 1) * (timeToWaitForSensor / 12)))
                            {
                                reachTimeblock[i] = true;
                                progressDialog.UpdateProgress(40 + (i + 1) * 4);
                            }
                        }
                    } while ((!this.IsAlltrue(sensorResponseStatus2, 1)) && (elapsedTime <= timeToWaitForSensor));

                    // Sensors still silent after the switch are only reported; the channel change
                    // is kept and the configuration is saved below in either case.
                    if (!this.IsAlltrue(sensorResponseStatus2, 1))
                    {
                        // Serials are joined with newlines here. A length above 1 means at least
                        // one serial was added, and Substring removes the final newline, so
                        // "101\n205\n" becomes "101\n205".
                        string noResponseSensorsList = "";
                        for (int i = 0; i < sensorResponseStatus2.GetLength(0); i++)
                        {
                            if (!sensorResponseStatus2[i, 1])
                            {
                                noResponseSensorsList = noResponseSensorsList + this.config.CurrentSensorConfig[i].sensorSN.ToString() + "\n";
                            }
                        }
                        if (noResponseSensorsList.Length > 1)
                        {
                            MessageBox.Show("After the channel change, the following sensor(s) are lost:\n" + noResponseSensorsList.Substring(0, noResponseSensorsList.Length - 1) + " \nPlease try 'Recover Sensor from Previous Channel'.\n");
                        }
                    }
                    else
                    {
                        progressDialog.UpdateLabel("All sensors are communicating well.");
                        progressDialog.UpdateProgress(90);
                    }

                    // Saves the configuration after every completed switch, whether or not all
                    // sensors answered on the new channel.
                    this.WriteAllConfigurationsToFile();

                    progressDialog.UpdateLabel("Radio channel changed.");
                    progressDialog.UpdateProgress(100);
                    // Closes the dialog on its own thread when called from the worker; the common
                    // close at the end of the delegate is also requested afterwards.
                    if (progressDialog.InvokeRequired)
                    {
                        progressDialog.BeginInvoke(new Action(() =>
                        {
                            progressDialog.Close();
                        }
                        ));
                    }
                    else
                    {
                        progressDialog.Close();
                    }
                }
                else
                {
                    // Show a warning and ask if operator wants to to proceed
                    string noResponseSensorsList = "";
                    // Some sensors did not answer on the current channel. Their serials are
                    // collected comma-separated for the question below.
                    for (int i = 0; i < sensorResponseStatus2.GetLength(0); i++)
                    {
                        if (!sensorResponseStatus2[i, 1])
                        {
                            noResponseSensorsList = noResponseSensorsList + this.config.CurrentSensorConfig[i].sensorSN.ToString() + ",";
                        }
                    }

                    // The operator is asked only when at least one serial was collected. With an
                    // empty list, the else branch further down switches channels without asking.
                    if (noResponseSensorsList.Length > 1)
                    {
                        DialogResult dialogResult = MessageBox.Show("Sensor(s) " + noResponseSensorsList.Substring(0, noResponseSensorsList.Length - 1) + " are lost." + "\nDo you want to continue? \n", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                        // Any answer but Yes cancels. No radio call is made and no configuration
                        // is written; only the settings and combo boxes are restored.
                        if (dialogResult != DialogResult.Yes)
                        {
                            // operator chose no, cancel
                            // Close the progress dialog pop-up window
                            progressDialog.UpdateProgress(100);
                            if (progressDialog.InvokeRequired)
                            {
                                progressDialog.BeginInvoke(new Action(() =>
                                {
                                    progressDialog.Close();
                                }
                                ));
                            }
                            else
                            {
                                progressDialog.Close();
                            }


                            // Back to the previous channel
                            successful = false;
                            // The combo boxes belong to the UI thread, so the restore is posted
                            // there with BeginInvoke when this runs on the worker. The branch
                            // below does the same work directly.
                            if (this.comboBoxRadioChannel.InvokeRequired)
                            {
                                this.comboBoxRadioChannel.BeginInvoke(new Action(() =>
                                {
                                    // For the SYSTEM tool type, the previous-channel combo index
                                    // is used as the preamble ID and, cast to byte, as the LoRa
                                    // channel. The mode comes from the previous-mode combo through
                                    // LoraMode_ComboBoxSelectionToValue, and both visible combos
                                    // are set back to the previous selections.
                                    if (this.toolType == TOOL_TYPE.SYSTEM)
                                    {
                                        this.config.CurrentSysSettings.XBEEPreambleID = (ushort)this.comboBoxPreviousRadioChannel.SelectedIndex;
                                        this.comboBoxRadioChannel.SelectedIndex = this.comboBoxPreviousRadioChannel.SelectedIndex;

                                        this.config.CurrentSysSettings.LoraRadioChannel = (byte)this.config.CurrentSysSettings.XBEEPreambleID;
                                        this.config.CurrentSysSettings.LoraMode = this.LoraMode_ComboBoxSelectionToValue(this.comboBoxPreviousLoraMode.SelectedIndex);
                                        this.comboBoxLoraMode.SelectedIndex = this.comboBoxPreviousLoraMode.SelectedIndex;
                                    }
                                    else
                                    {
                                        // For other tool types, the channel is set from
                                        // originalchannel and the combo item is looked up by
                                        // prefix. For example, channel 12 selects the first item
                                        // starting with "12&"; FindString returns -1 when nothing
                                        // matches, which clears the selection.
                                        this.config.CurrentSysSettings.RadioChannel = originalchannel;
                                        this.comboBoxRadioChannel.SelectedIndex = this.comboBoxRadioChannel.FindString(this.config.CurrentSysSettings.RadioChannel.ToString() + "&");
                                    }
                                }
                                ));
                            }
                            else
                            {
                                // Same restore as the posted version above, used when this code
                                // already runs on the combo box's thread.
                                if (this.toolType == TOOL_TYPE.SYSTEM)
                                {
                                    this.config.CurrentSysSettings.XBEEPreambleID = (ushort)this.comboBoxPreviousRadioChannel.SelectedIndex;
                                    this.comboBoxRadioChannel.SelectedIndex = this.comboBoxPreviousRadioChannel.SelectedIndex;

                                    this.config.CurrentSysSettings.LoraRadioChannel = (byte)this.config.CurrentSysSettings.XBEEPreambleID;
                                    this.config.CurrentSysSettings.LoraMode = this.LoraMode_ComboBoxSelectionToValue(this.comboBoxPreviousLoraMode.SelectedIndex);
                                    this.comboBoxLoraMode.SelectedIndex = this.comboBoxPreviousLoraMode.SelectedIndex;
                                }
                                else
                                {
                                    this.config.CurrentSysSettings.RadioChannel = originalchannel;
                                    this.comboBoxRadioChannel.SelectedIndex = this.comboBoxRadioChannel.FindString(this.config.CurrentSysSettings.RadioChannel.ToString() + "&");
                                }
                            }
                        }
                        else
                        {
                            // The operator chose to continue despite the silent sensors. From here
                            // on the steps match the all-answered path, except that progress is
                            // set to 90 even when some sensors stay silent.
                            progressDialog.UpdateLabel("Starting to change radio channel...");
                            progressDialog.UpdateProgress(34);

                            // Change all sensors to a new channel
                            this.ChangeSystemRadioAll(targetchannel, targetmode);

                            progressDialog.UpdateLabel("Checking sensor status again. Please wait...");
                            progressDialog.UpdateProgress(40);

                            // Initialize sensor response status
                            for (int i = 0; i < sensorResponseStatus1.GetLength(0); i++)
                            {
                                sensorResponseStatus1[i, 0] = false; // Detection status
                                sensorResponseStatus1[i, 1] = false; // Communication status
                            }
                            // Initialize checksum status
                            for (int i = 0; i < sensorResponseStatus2.GetLength(0); i++)
                            {
                                sensorResponseStatus2[i, 0] = false; // Sensor response status
                                sensorResponseStatus2[i, 1] = false; // Check sum status
                            }
                            // Initialize the "Waiting" message on datagridviewSensorStatus
                            if (this.dataGridViewSensorSettings.InvokeRequired)
                            {
                                this.dataGridViewSensorSettings.BeginInvoke(new Action(() =>
                                {
                                    InitializeSensorStatusDataGridView();
                                }));
                            }
                            else
                            {
                                InitializeSensorStatusDataGridView();
                            }

                            // Wait for confirmation
                            reachTimeblock = new bool[12];
                            for (int i = 0; i < reachTimeblock.Length; i++)
                            {
                                reachTimeblock[i] = false;
                            }
                            startTime = System.Environment.TickCount;

                            do
                            {
                                Application.DoEvents();
                                elapsedTime = System.Environment.TickCount - startTime;
                                for (int i = 0; i < reachTimeblock.Length; i++)
                                {
                                    if ((!reachTimeblock[i]) && (elapsedTime >= (i + 1) * (timeToWaitForSensor / 12)))
                                    {
                                        reachTimeblock[i] = true;
                                        progressDialog.UpdateProgress(40 + (i + 1) * 4);
                                    }
                                }
                            } while ((!this.IsAlltrue(sensorResponseStatus2, 1)) && (elapsedTime <= timeToWaitForSensor));

                            if (!this.IsAlltrue(sensorResponseStatus2, 1))
                            {
                                // Serials are now joined with newlines, so the earlier
                                // comma-separated list is replaced rather than extended.
                                noResponseSensorsList = "";
                                for (int i = 0; i < sensorResponseStatus2.GetLength(0); i++)
                                {
                                    if (!sensorResponseStatus2[i, 1])
                                    {
                                        noResponseSensorsList = noResponseSensorsList + this.config.CurrentSensorConfig[i].sensorSN.ToString() + "\n";
                                    }
                                }
                                if (noResponseSensorsList.Length > 1)
                                {
                                    MessageBox.Show("After the channel change, the following sensor(s) are lost:\n" + noResponseSensorsList.Substring(0, noResponseSensorsList.Length - 1) + " \nPlease check the status again and/or try 'Recover Sensor from Previous Channel'.\n");
                                }
                                progressDialog.UpdateProgress(90);
                            }
                            else
                            {
                                progressDialog.UpdateLabel("All sensors are communicating well.");
                                progressDialog.UpdateProgress(90);
                            }

                            this.WriteAllConfigurationsToFile();

                            progressDialog.UpdateLabel("Radio channel changed.");
                            progressDialog.UpdateProgress(100);
                            if (progressDialog.InvokeRequired)
                            {
                                progressDialog.BeginInvoke(new Action(() =>
                                {
                                    progressDialog.Close();
                                }
                                ));
                            }
                            else
                            {
                                progressDialog.Close();
                            }
                        }
                    }
                    else
                    {
                        // Reached when the first check failed yet no serial was collected. The
                        // switch proceeds exactly as after a Yes answer.
                        progressDialog.UpdateLabel("Start to change radio channel...");
                        progressDialog.UpdateProgress(34);

                        // Change all sensors to a new channel
                        this.ChangeSystemRadioAll(targetchannel, targetmode);

                        progressDialog.UpdateLabel("Checking sensor status again. Please wait...");
                        progressDialog.UpdateProgress(40);

                        // Initialize sensor response status
                        for (int i = 0; i < sensorResponseStatus1.GetLength(0); i++)
                        {
                            sensorResponseStatus1[i, 0] = false; // Detection status
                            sensorResponseStatus1[i, 1] = false; // Communication status
                        }

                        // Initialize checksum status
                        for (int i = 0; i < sensorResponseStatus2.GetLength(0); i++)
                        {
                            sensorResponseStatus2[i, 0] = false; // Sensor response status
                            sensorResponseStatus2[i, 1] = false; // Check sum status
                        }

                        // Initialize the "Waiting" message on datagridviewSensorStatus
                        if (this.dataGridViewSensorSettings.InvokeRequired)
                        {
                            this.dataGridViewSensorSettings.BeginInvoke(new Action(() =>
                            {
                                InitializeSensorStatusDataGridView();
                            }));
                        }
                        else
                        {
                            InitializeSensorStatusDataGridView();
                        }

                        // Wait for confirmation
                        reachTimeblock = new bool[12];
                        for (int i = 0; i < reachTimeblock.Length; i++)
                        {
                            reachTimeblock[i] = false;
                        }
                        startTime = System.Environment.TickCount;
                        do
                        {
                            Application.DoEvents();
                            elapsedTime = System.Environment.TickCount - startTime;
                            for (int i = 0; i < reachTimeblock.Length; i++)
                            {
                                if ((!reachTimeblock[i]) && (elapsedTime >= (i + 1) * (timeToWaitForSensor / 12)))
                                {
                                    reachTimeblock[i] = true;
                                    progressDialog.UpdateProgress(40 + (i + 1) * 4);
                                }
                            }
                        } while ((!this.IsAlltrue(sensorResponseStatus2, 1)) && (elapsedTime <= timeToWaitForSensor));

                        if (!this.IsAlltrue(sensorResponseStatus2, 1))
                        {
                            // A length above 1 shows a serial was added; Substring strips the
                            // final newline before the message.
                            noResponseSensorsList = "";
                            for (int i = 0; i < sensorResponseStatus2.GetLength(0); i++)
                            {
                                if (!sensorResponseStatus2[i, 1])
                                {
                                    noResponseSensorsList = noResponseSensorsList + this.config.CurrentSensorConfig[i].sensorSN.ToString() + "\n";
                                }
                            }
                            if (noResponseSensorsList.Length > 1)
                            {
                                MessageBox.Show("After the channel change, the following sensor(s) are lost:\n" + noResponseSensorsList.Substring(0, noResponseSensorsList.Length - 1) + " \nPlease check the status again and/or try 'Recover Sensor from Previous Channel'.\n");
                            }
                            progressDialog.UpdateProgress(90);
                        }
                        else
                        {
                            progressDialog.UpdateLabel("All sensors are communicating well.");
                            progressDialog.UpdateProgress(90);
                        }

                        // As in the other branches, the configuration is saved even when some
                        // sensors stay silent on the new channel.
                        this.WriteAllConfigurationsToFile();

                        progressDialog.UpdateLabel("Radio channel changed.");
                        progressDialog.UpdateProgress(100);
                        if (progressDialog.InvokeRequired)
                        {
                            progressDialog.BeginInvoke(new Action(() =>
                            {
                                progressDialog.Close();
                            }
                            ));
                        }
                        else
                        {
                            progressDialog.Close();
                        }
                    }
                }


                // Close the progress dialog pop-up window
                if (progressDialog.InvokeRequired)
                {
                    progressDialog.BeginInvoke(new ThreadStart(progressDialog.Close));
                }
                else
                {
                    progressDialog.Close();
                }
                this.isProcessRunning = false;
            });

            // Same pattern as the recovery method: the worker starts first, then the calling
            // thread blocks in ShowDialog until the worker closes the dialog.
            Thread thread = new Thread(threadDelegate);
            thread.Name = "Change Channel";
            thread.Start();
            progressDialog.ShowDialog();

        }

    }
}
