// The program's texts: a TAG line, then a line per language (code, two separator characters, text).
TAG: CreateOfflineInstaller
ENG: Create offline installer

TAG: ExecBegin
ENG: Running

TAG: ExecBeginDesc
ENG: The install script is running...

TAG: FileDifferent
ENG: Update available

TAG: FileDifferentDesc
ENG: The local copy differs from the server's.

TAG: FileEqual
ENG: Up to date

TAG: FileEqualDesc
ENG: The local copy matches the server's.

TAG: FileNF
ENG: Local only

TAG: FileNFDesc
ENG: The server does not list this product.

TAG: FileOffline
ENG: Not available

TAG: FileOfflineDesc
ENG: The server can't be reached and there is no local copy.

TAG: FileOnline
ENG: On the server

TAG: FileOnlineDesc
ENG: Click to download.

TAG: FileShowLocalFiles
ENG: View local files

TAG: FileSizeB
ENG:  B

TAG: FileSizeKB
ENG:  KB

TAG: FileSizeMB
ENG:  MB

TAG: FileSizeGB
ENG:  GB

TAG: FileSizeTB
ENG:  TB

TAG: FileStatusNameDifferent
ENG: Update

TAG: FileStatusNameEqual
ENG: Installed

TAG: FileStatusNameNF
ENG: Local

TAG: FileStatusNameOffline
ENG: Local

TAG: FileStatusNameOnline
ENG: Online

TAG: NetDownloadSuccess
ENG: Downloaded

TAG: NetDownloading
ENG: Downloading

TAG: NetError
ENG: Network error

TAG: NetInitialization
ENG: Connecting...

TAG: NetInitializationFailed
ENG: The transfer failed.

TAG: NewDownloadCancel
ENG: Download cancelled

TAG: StartLocalFiles
ENG: Local products the server does not list: {0}

TAG: StartServerFailed
ENG: The server can't be reached: showing the last published catalogue

TAG: StartServerRead
ENG: Catalogue read from the server

TAG: administration
ENG: Administration

TAG: browse
ENG: Browse...

TAG: cancel
ENG: Cancel

TAG: clearLocalFiles
ENG: Clear local files

TAG: continue
ENG: Continue

TAG: deleteFromServer
ENG: Delete from server

TAG: deleteItem
ENG: Delete item

TAG: doneError
ENG: Finished with an error

TAG: doneInterrupt
ENG: Interrupted

TAG: doneSuccess
ENG: Done

TAG: download
ENG: Download

TAG: editTags
ENG: Edit tags

TAG: execute
ENG: Execute

TAG: insertFolder
ENG: Insert folder

TAG: insertLink
ENG: Insert link

TAG: insertTitle
ENG: Insert heading

TAG: login
ENG: Login

TAG: moveDown
ENG: Move down

TAG: moveUp
ENG: Move up

TAG: need_reboot
ENG: The new theme applies after a restart. Restart now?

TAG: notAvailable
ENG: The product is not available.

TAG: ok
ENG: OK

TAG: openInBrowser
ENG: Open in browser

TAG: password
ENG: Password

TAG: signIn
ENG: Sign in

TAG: theme
ENG: Theme

TAG: theme_dark
ENG: Dark

TAG: theme_light
ENG: Light

TAG: update
ENG: Update

TAG: updateBSP
ENG: Update core

TAG: updateContent
ENG: Update content order

TAG: updateLangPack
ENG: Update language pack

TAG: uploadToServer
ENG: Upload to server

